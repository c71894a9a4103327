/*
 * Holds the result of interpreting a scanned barcode: the scan text, the GTIN, the matched Stock
 * item and the parsed GS1 elements. IsGS1Barcode tells real GS1 data apart from a non-GS1 marker
 * entry. LotNumber, SerialNumber and ExpiryDate each read the first element with a given code, and
 * control characters are stripped from lot and serial values.
 */
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GS1Data = Galvavio.Common.DTO.GS1Data;

namespace Galvavio.Data.Core.Entities
{
    public class GS1StockItem
    {
        public bool StockItemFoundFromGS1 { get; set; }

        public string ScannedBarcode { get; set; }

        public string GTIN { get; set; }

        public Stock StockItem { get; set; }

        public List<GS1Data> GS1Details { get; set; }

        public bool AbortScan { get; set; }

        public int Multiplier { get; set; }

        public bool IsGS1Barcode
        {
            get
            {
                if (GS1Details == null || GS1Details.Count() == 0)
                    return false;

                // Only the first element is checked for the XX / NON-GS1 Barcode marker; any other
                // non-empty list counts as GS1.
                if (GS1Details.Count() >= 1 && GS1Details.First().Code == "XX" && GS1Details.First().Description == "NON-GS1 Barcode")
                    return false;

                return true;
            }
        }

        public string LotNumber
        {
            get
            {
                // GS1Details must be non-null here, unlike in IsGS1Barcode. With no element coded
                // 10 the result is an empty string, not null.
                GS1Data gs1Data = GS1Details.FirstOrDefault(x => x.Code == "10");
                if (gs1Data != null)
                {
                    return RemoveControlCharacters(gs1Data.Value);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string SerialNumber
        {
            get
            {
                GS1Data gs1Data = GS1Details.FirstOrDefault(x => x.Code == "21");
                if (gs1Data != null)
                {
                    return RemoveControlCharacters(gs1Data.Value);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public DateTime? ExpiryDate
        {
            get
            {
                GS1Data gs1Data = GS1Details.FirstOrDefault(x => x.Code == "17");
                if (gs1Data != null)
                {
                    // The value is read as yyMMdd. For example, 240200 ends in 00, so the day
                    // becomes DaysInMonth(24, 2) = 29, giving 240229, which parses as 29 February
                    // 2024. DaysInMonth yields 28 to 31, so the day is always two digits for
                    // ParseExact.
                    DateTime expiryDate;

                    //Sometimes the Day value is set to 00 so set to correct day of the month.
                    if (gs1Data.Value.Substring(gs1Data.Value.Length - 2) == "00")
                    {
                        String year = gs1Data.Value.Substring(0, 2);
                        String month = gs1Data.Value.Substring(2, 2);

                        //Use the DateTime object to get the number of days in the month.
                        String day = System.DateTime.DaysInMonth(Convert.ToInt32(year), Convert.ToInt32(month)).ToString();

                        expiryDate = DateTime.ParseExact(year + month + day, "yyMMdd", CultureInfo.InvariantCulture);
                    }
                    else //Normal so process normally.
                    {
                        expiryDate = DateTime.ParseExact(gs1Data.Value, "yyMMdd", CultureInfo.InvariantCulture);
                    }

                    return expiryDate;
                }
                else
                {
                    return null;
                }
            }
        }

        private string RemoveControlCharacters(string s)
        {
            // Drops every char that Char.IsControl reports, such as a separator left on the end of
            // a variable-length field; the remaining characters keep their order.
            return new string(s.Where(c => !Char.IsControl(c)).ToArray());
        }
    }
}
