using System;
using System.Collections.Generic;
using Galvavio.Common.DTO;
using Galvavio.Common.Constants;


namespace Galvavio.Common.Helpers
{
    public class Code128Helper
    {
        #region Constants
        private static string StartCode = "(01)";
        private static string EXPLot = "(17)";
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
                // The flag is overwritten, so callers never get an exception from this method.
                throwException = false;
                if (!data.StartsWith(StartCode))
                {
                    return null;
                }
                if (data.StartsWith(StartCode))
                {
                    data = data.Substring(StartCode.Length);
                    // Item number ends one character before the first "(", so a character between
                    // it and "(17)" is dropped; no "(" makes the length negative and the call
                    // throws.
                    String one = data.Substring(0, data.IndexOf("(") - 1);
                    data = data.Substring(data.IndexOf("("));
                    // Skips the four characters of "(17)" without checking that they match.
                    data = data.Substring(EXPLot.Length);
                    // Expiry is the next six characters, e.g. "(01)12345X(17)250131LOT9Z" gives
                    // item "12345", expiry "250131", lot "LOT9".
                    String two = data.Substring(0, 6);
                    data = data.Substring(6);
                    // Lot is the remainder minus its last character; an empty remainder throws.
                    String three = data.Substring(0, data.Length - 1);

                    GS1Data firstItem = new GS1Data();
                    firstItem.Code = "01";
                    firstItem.Description = "Item Number";
                    firstItem.Value = one;
                    firstItem.GS1Type = GS1TypeEnum.GTIN;
                    returnList.Add(firstItem);
                    firstItem = new GS1Data();
                    firstItem.Code = "17";
                    firstItem.Description = "Expiry Date";
                    firstItem.Value = two;
                    firstItem.GS1Type = GS1TypeEnum.Expiry_Date;
                    returnList.Add(firstItem);
                    firstItem = new GS1Data();
                    firstItem.Code = "10";
                    firstItem.Description = "Lot Number";
                    firstItem.Value = three;
                    firstItem.GS1Type = GS1TypeEnum.Lot_Number_N;
                    returnList.Add(firstItem);

                }
                // Always three entries in the order item, expiry, lot.
                return returnList;
            }
            catch
            {
                return null;
            }

        }

        #region Helpers


        #endregion
    }
}
