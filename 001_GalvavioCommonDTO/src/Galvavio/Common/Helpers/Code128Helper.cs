/*
 * Splits a bracketed barcode string of the form "(01)item(17)expiry(10)lot" into three GS1Data
 * entries: item number, expiry date and lot number, in that order. The text is consumed left to
 * right by repeated Substring calls, each cutting off the part just read, so every step relies on
 * the previous one having left data at the expected marker. A string without the "(01)" prefix
 * yields null. Any exception during slicing, such as a missing "(" or a too-short expiry, is
 * rethrown when throwException is set and otherwise also yields null.
 */
using System;
using System.Collections.Generic;
using Galvavio.Common.DTO;
using Galvavio.Common.Constants;


namespace Galvavio.Common.Helpers
{
    public class Code128Helper
    {
        #region Constants
        /// <summary>
        /// These markers are used for prefix tests and, through their lengths, for how many
        /// characters to skip.
        /// </summary>
        private static string StartCode = "(01)";
        private static string EXPLot = "(17)";
        private static string Lot = "(10)";
        #endregion

        public enum DataType
        {
            Numeric = 0,
            Alphanumeric = 1
        }

        public static List<GS1Data> ParseList(string data, bool throwException, bool hasCheckSum)
        {

            try
            {
                List < GS1Data > returnList = new List<GS1Data>();
                if (!data.StartsWith(StartCode))
                {
                    return null;
                }
                if (data.StartsWith(StartCode))
                {
                    data = data.Substring(StartCode.Length);
                    // Item number ends at the first "(", less its check character when the data has
                    // check sums; no "(" makes the length negative and the call throws.
                    String itemNumber = data.Substring(0, data.IndexOf("(") - (hasCheckSum ? 1 : 0));
                    data = data.Substring(data.IndexOf("("));
                    // Skips four characters, the length of "(17)", without checking that they
                    // spell that marker.
                    data = data.Substring(EXPLot.Length);
                    // Expiry is the next six characters, e.g. "(01)12345X(17)250131(10)LOT9Z" with
                    // check sums gives item "12345", expiry "250131", lot "LOT9".
                    String expiryDate = data.Substring(0, 6);
                    data = data.Substring(6);
                    // The "(10)" marker is optional here; without it the lot starts right after
                    // the six expiry characters.
                    if (data.StartsWith(Lot))
                    {
                        data = data.Substring(Lot.Length);
                    }
                    // Lot is the remainder, less its check character when the data has check sums.
                    String lotNumber = data.Substring(0, data.Length - (hasCheckSum ? 1 : 0));

                    GS1Data firstItem = new GS1Data();
                    firstItem.Code = "01";
                    firstItem.Description = "Item Number";
                    firstItem.Value = itemNumber;
                    firstItem.GS1Type = GS1TypeEnum.GTIN;
                    returnList.Add(firstItem);
                    firstItem = new GS1Data();
                    firstItem.Code = "17";
                    firstItem.Description = "Expiry Date";
                    firstItem.Value = expiryDate;
                    firstItem.GS1Type = GS1TypeEnum.Expiry_Date;
                    returnList.Add(firstItem);
                    firstItem = new GS1Data();
                    firstItem.Code = "10";
                    firstItem.Description = "Lot Number";
                    firstItem.Value = lotNumber;
                    firstItem.GS1Type = GS1TypeEnum.Lot_Number_N;
                    returnList.Add(firstItem);

                }
                return returnList;
            }
            catch
            {
                // Rethrowing keeps the original exception; otherwise a parse failure returns null
                // just like a wrong prefix, so callers cannot tell the two apart.
                if (throwException)
                {
                    throw;
                }
                return null;
            }

        }

        #region Helpers


        #endregion
    }
}
