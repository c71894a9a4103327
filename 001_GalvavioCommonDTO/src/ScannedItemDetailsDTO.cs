/*
 * Describes a barcode scan and reads GS1 fields out of it. ScannedItemDetailsDTO holds the raw
 * barcode, the matched stock item and the parsed GS1 element list. It derives the lot number,
 * serial number and expiry date from the first element whose code matches each GS1 type, and a
 * missing list or element yields an empty string or null. ScanResult records where a scan came
 * from, its data and its input type, taking the type either directly or by mapping a label-type
 * string.
 */
using Galvavio.Common.Constants;
using Galvavio.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Galvavio.Common.DTO
{
    public class ScannedItemDetailsDTO
    {
        public bool StockItemFoundFromGS1 { get; set; }
        public string ScannedBarcode { get; set; }
        public StockItemDTO StockItem { get; set; }
        public List<GS1Data> GS1Details { get; set; }
        public bool AbortScan { get; set; }
        public bool IsGS1Barcode
        {
            get
            {
                // False when there are no GS1 elements, or when the first element is the marker
                // with code XX and description NON-GS1 Barcode; any other first element counts as
                // GS1.
                if(this.GS1Details == null || this.GS1Details.Count() == 0 ||
                        (this.GS1Details.Count() > 0 && this.GS1Details.First().Code == "XX" && this.GS1Details.First().Description == "NON-GS1 Barcode"))
                {
                    return false;
                }

                return true;
            }
        }
        public string LotNumber
        {
            get
            {
                // The null-conditional call makes a null GS1Details list return an empty string
                // instead of throwing; only the first matching element is used.
                GS1Data data = this.GS1Details?.FirstOrDefault(x => x.Code == GS1.GetGS1CodeFromGS1TypeEnum(GS1TypeEnum.Batch_Number));

                if(data != null)
                {
                    // Control characters, such as the ASCII group separator GS1 uses between
                    // fields, are removed from the value.
                    return RemoveControlCharacters(data.Value);
                }

                return string.Empty;
            }
        }
        public string SerialNumber
        {
            get
            {
                // Same lookup as LotNumber, keyed on the serial-number code instead.
                GS1Data data = this.GS1Details?.FirstOrDefault(x => x.Code == GS1.GetGS1CodeFromGS1TypeEnum(GS1TypeEnum.Serial_Number));

                if(data != null)
                {
                    return RemoveControlCharacters(data.Value);
                }

                return string.Empty;
            }
        }
        public DateTime? ExpiryDate
        {
            get
            {
                CultureInfo currentCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
                //Set Maximum Year to 2099
                currentCulture.DateTimeFormat.Calendar.TwoDigitYearMax = 2099;
                CultureInfo.ReadOnly(currentCulture); // Make currentCulture ReadOnly.

                // Returns null when there is no list or no expiry element.
                GS1Data item = this.GS1Details?.FirstOrDefault(x => x.Code == GS1.GetGS1CodeFromGS1TypeEnum(GS1TypeEnum.Expiry_Date));

                if(item != null)
                {
                    CultureInfo culture = new CultureInfo(CultureInfo.InvariantCulture.Name);

                    //Set Maximum Year to 2099
                    GregorianCalendar calendar = new GregorianCalendar();
                    // With TwoDigitYearMax at 2099, yy maps into 2000 through 2099, so 25 parses
                    // as 2025.
                    calendar.TwoDigitYearMax = 2099;
                    culture.DateTimeFormat.Calendar = calendar;

                    DateTime ajustedExpDate;

                    // A day of 00 is taken to mean the end of the month, so the day is replaced by
                    // the month's last day. For example, 240200 gives year 24 and month 02,
                    // DaysInMonth(24, 2) returns 29, and 240229 parses to 29 February 2024.
                    if(item.Value.Substring(item.Value.Length - 2) == "00")
                    {
                        string year = item.Value.Substring(0, 2);
                        string month = item.Value.Substring(2, 2);

                        string day = System.DateTime.DaysInMonth(Convert.ToInt32(year), Convert.ToInt32(month)).ToString();

                        ajustedExpDate = DateTime.ParseExact(year + month + day, "yyMMdd", culture);
                    }
                    else
                    {
                        // Any other value must match yyMMdd exactly, or ParseExact throws a
                        // FormatException.
                        ajustedExpDate = DateTime.ParseExact(item.Value, "yyMMdd", culture);
                    }

                    return ajustedExpDate;
                }

                return null;
            }
        }

        private string RemoveControlCharacters(string s)
        {
           // Keeps, in order, every character for which Char.IsControl is false.
           return new string(s.Where(c => !Char.IsControl(c)).ToArray());
        }
    }

    public class ScanResult
    {
        /// <summary>
        /// Leaves Source and Data null and InputType at its default, because those setters are
        /// private and only the other constructors fill them.
        /// </summary>
        public ScanResult()
        {

        }

        public ScanResult(string source, string data, ScanInputType inputType)
        {
            this.Source = source;
            this.Data = data;
            this.InputType = inputType;
        }

        /// <summary>
        /// Use this overload when the type arrives as a label-type string; InputTypeMapper turns it
        /// into a ScanInputType, while the other overload takes the enum directly.
        /// </summary>
        public ScanResult(string source, string data, string labelType)
        {
            this.Source = source;
            this.Data = data;
            this.InputType = InputTypeMapper.GetTypeFromString(labelType);
        }

        /// <summary>
        /// Source of the scan to know where result should go
        /// </summary>
        public string Source { get; private set; }

        /// <summary>
        /// Barcode data scanned
        /// </summary>
        public string Data { get; private set; }

        /// <summary>
        /// ScanInginputType taken from the barcode data
        /// </summary>
        public ScanInputType InputType { get; private set; }

        /// <summary>
        /// Boolean to check for GS1 Barcode.
        /// </summary>
        public bool CheckForGS1Barcode { get; set; }
    }
}
