/*
 * Parses a barcode string starting with "+EBCB" into item number, expiry date and lot number
 * GS1Data entries by fixed-offset slicing. The item ends two characters before the first "$", and
 * three characters for the "$$3" marker are skipped. The next six characters form the expiry, and
 * the rest less its last character is the lot. Every failure, including a wrong prefix or null
 * input, returns null.
 */
using System;
using System.Collections.Generic;
using Galvavio.Common.DTO;
using Galvavio.Common.Constants;


namespace Galvavio.Common.Helpers
{
    public class ECBCHelper
    {
        #region Constants
        private static string StartCode = "+EBCB";
        private static string EXPLot = "$$3";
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
                throwException = false;
                if (!data.StartsWith(StartCode))
                {
                    return null;
                }
                if (data.StartsWith(StartCode))
                {
                    data = data.Substring(StartCode.Length);
                    // Example: "+EBCBPROD77$$3251231LOT5Q" gives item "PROD", expiry "251231" and
                    // lot "LOT5"; a missing "$" makes the length negative and throws.
                    String itemNumber = data.Substring(0, data.IndexOf("$") - 2);
                    data = data.Substring(data.IndexOf("$"));
                    data = data.Substring(EXPLot.Length);
                    String expiryDate = data.Substring(0, 6);
                    data = data.Substring(6);
                    // An empty remainder gives length -1, so the call throws and the method
                    // returns null.
                    String lotNumber = data.Substring(0, data.Length - 1);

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
                // Any exception returns null; the throwException argument is reset to false before
                // use and has no effect.
                return null;
            }

        }

        #region Helpers


        #endregion
    }
}
