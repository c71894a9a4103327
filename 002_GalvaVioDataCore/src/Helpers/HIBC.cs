/*
 * Parses a scan that starts with "+E208" into GTIN, expiry and lot entries shaped like GS1
 * results, cutting the string at fixed offsets around its first "$" with a five-character marker
 * and a four-character expiry. ScanHelper.GetBarcodeFromScan calls it when GS1 parsing finds
 * nothing; a missing prefix, null input or any out-of-range cut gives null.
 */
using Galvavio.Data.Core.Entities;
using System;
using System.Collections.Generic;
using GS1Data = Galvavio.Common.DTO.GS1Data;
 


// HIBC 
// Standard http://www.gs1.org/docs/barcodes/Healthcare_Application_Standard.pdf
namespace Galvavio.Data.Core.Helpers
{
    public class HIBC
    {

        public enum DataType
        {
            Numeric,
            Alphanumeric
        };

        static string StartCode = "+E208";
        /// <summary>
        /// Only the length of this marker is used: after the GTIN the parser keeps the text from
        /// the first "$" and skips five characters, whatever they are.
        /// </summary>
        static string EXPLot = "$$824";

        /// <summary>
        /// Worked example: for "+E208" + "0123456789XY$$8242601L123Z", gtin is "0123456789",
        /// expiryDate is "2601" and lot is "L123".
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
                        // The GTIN takes all text before the first "$" except its last two
                        // characters; without any "$" the length is negative, Substring throws and
                        // the result is null.
                        data = data.Substring(data.IndexOf("$"));

                        //Remove expiry/lot marker
                        data = data.Substring(EXPLot.Length);

                        //Get Date
                        string expiryDate = data.Substring(0, 4);
                        // The expiry is a fixed four characters, and fewer throws. The lot then
                        // drops the final remaining character, so an empty remainder throws while
                        // a single character gives an empty lot.
                        data = data.Substring(4);


                        

                        //Get Lot (Batch)
                        string lot = data.Substring(0, data.Length -1); //Lot is rest of string except the last character.

                        

                        //Add GTIN Data
                        var detail = new GS1Data();
                        // Codes 01, 17 and 10 match the GS1 application identifiers, so ScanHelper
                        // finds the GTIN entry by GS1Type exactly as it does for GS1 scans.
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
