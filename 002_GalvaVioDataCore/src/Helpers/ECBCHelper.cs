/*
 * Parses a scan that starts with "+EBCB" into three GS1-style entries (item number, expiry date
 * and lot) by cutting the string at fixed offsets around its first "$". A missing prefix, a null
 * input or any cut that runs past the string gives null instead of an exception, so callers test
 * the result for null.
 */
using Galvavio.Data.Core.Entities;
using System;
using System.Collections.Generic;
using GS1Data = Galvavio.Common.DTO.GS1Data;



namespace Galvavio.Data.Core.Helpers
{
    public class ECBCHelper
    {

        public enum DataType
        {
            Numeric,
            Alphanumeric
        };


        static string ean128StartCode = "]C1";

        static string StartCode = "+EBCB";
        static string EXPLot = "$$3";

        /// <summary>
        /// Worked example: for "+EBCB" + "0123456789XY$$3261231L123Z", gtin is "0123456789",
        /// expiryDate is "261231" and lot is "L123".
        /// </summary>
        public static List<GS1Data> ParseList(string data, bool throwException, bool hasCheckSum)
        {


            try
            {
                List<GS1Data> retData = new List<GS1Data>();


                throwException = false;
                if (!data.StartsWith(StartCode))
                {
                    return null;
                    
                }
                if (data.StartsWith(StartCode))
                {
                    //Remove start code
                    data = data.Substring(StartCode.Length);

                    //Get GTIN
                    string gtin = data.Substring(0, data.IndexOf("$")-2);
                    // With no "$", IndexOf gives -1, the GTIN length becomes -3 and Substring
                    // throws, so the result is null. The next step keeps the text from the first
                    // "$" and then drops three characters without comparing them to "$$3".
                    data = data.Substring(data.IndexOf("$"));

                    //Remove expiry/lot marker
                    data = data.Substring(EXPLot.Length);

                    //Get Expiry
                    string expiryDate = data.Substring(0, 6);
                    // Fewer than six characters after the marker throws and yields null; after the
                    // expiry, an empty remainder also throws when the lot is cut, while a single
                    // character gives an empty lot.
                    data = data.Substring(6);


                    

                    //Get Lot (Batch)
                    string lot = data.Substring(0, data.Length - 1); //Lot is rest of string except the last character.

                    

                    //Add GTIN Data
                    var detail = new GS1Data();
                    // Codes 01, 17 and 10 are the GS1 application identifiers for GTIN, expiry and
                    // batch, so these entries match GS1-parsed ones; the list always holds GTIN,
                    // expiry and lot in that order.
                    detail.Code = "01";
                    detail.Description = "Item Number";
                    detail.Value = gtin;
                    detail.GS1Type = Galvavio.Common.Constants.GS1TypeEnum.GTIN;
                    retData.Add(detail);


                 
                    //Add Exp Data
                    detail = new GS1Data();
                    detail.Code = "17";
                    detail.Description = "Expiry Date";
                    detail.Value = expiryDate;
                    detail.GS1Type = Galvavio.Common.Constants.GS1TypeEnum.ExpiryDate;
                    retData.Add(detail);

                    //Add Lot Data
                    detail = new GS1Data();
                    detail.Code = "10";
                    detail.Description = "Lot Number";
                    detail.Value = lot;
                    detail.GS1Type = Galvavio.Common.Constants.GS1TypeEnum.LotNumber;
                    retData.Add(detail);


                }



                return retData;
            }
            catch
            {
                return null;
            }
        }
    }
}
