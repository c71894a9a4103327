/*
 * Parses bracketed GS1 text such as (01)0123(17)123456(10)AB into three GS1Data items: item
 * number, expiry date and lot, in that order. The string is consumed from the front: the item
 * number runs up to the next bracket, the six characters after the next four-character code are
 * the expiry, and the remainder is the lot. With hasCheckSum, the last character before that
 * bracket and the last character of the string are both dropped, so the example gives 012 and A
 * instead of 0123 and AB.
 */
using Galvavio.Common.Constants;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.Entities;
using NLog;
using System;
using System.Collections.Generic;
using GS1Data = Galvavio.Common.DTO.GS1Data;

namespace Galvavio.Data.Core.Helpers
{
    public class Code128Helper
    {
        private static string ean128StartCode = "]C1";
        private static string StartCode = "(01)";
        private static string EXPLot = "(17)";
        private static string Lot = "(10)";
        private static string Serial = "(17)";
        public enum DataType
        {
            Numeric,
            Alphanumeric
        }
        


        public static List<GS1Data> ParseList(string data, bool throwException, bool hasCheckSum)
        {
            try
            {
                List<GS1Data> items = new List<GS1Data>();

                // Text not beginning with (01) gives null. Parse errors also give null through the
                // catch, unless the caller asks for the exception.
                if (!data.StartsWith(StartCode))
                    return null;                
                
                if (data.StartsWith(StartCode ))
                {
                    data = data.Substring(StartCode.Length);
                    // itemnumber
                    string itemno = data.Substring(0, data.IndexOf("(") - (hasCheckSum ? 1 : 0));
                    // Data now starts at the second code, and its four characters are skipped
                    // without checking that they read (17).
                    data = data.Substring(data.IndexOf("("));
                    data = data.Substring(EXPLot.Length);
                    string explot = data.Substring(0, 6);
                    data = data.Substring(6);
                    // The (10) code is optional: when the text after the expiry lacks it,
                    // everything left is still taken as the lot, so (01)0123(17)123456XY gives lot
                    // XY.
                    if (data.StartsWith(Lot))
                    {
                        data = data.Substring(Lot.Length);
                    }
                    // The rest becomes the lot, less its last character when the data has check
                    // sums, so (10)ABC1 yields ABC1, or ABC with check sums.
                    string lot = data.Substring(0, data.Length - (hasCheckSum ? 1 : 0));
                    

                    GS1Data itemnoGS1 = new GS1Data
                    {
                        Code = "01",
                        Description = "Item Number",
                        Value = itemno,
                        GS1Type = GS1TypeEnum.ItemNumber
                    };
                    items.Add(itemnoGS1);                    

                    GS1Data explotGS1 = new GS1Data
                    {
                        Code = "17",
                        Description = "Expiry Date",
                        Value = explot,
                        GS1Type = GS1TypeEnum.ExpiryDate
                    };
                    items.Add(explotGS1);

                    GS1Data lotGS1 = new GS1Data
                    {
                        Code = "10",
                        Description = "Lot Number",
                        Value = lot,
                        GS1Type = GS1TypeEnum.BatchLotNumber
                    };
                    items.Add(lotGS1);
                    
                }

                return items;
            }
            catch
            {
                // Plain throw keeps the original stack trace; a null data string also ends up here
                // through StartsWith.
                if (throwException)
                {
                    throw;
                }
                return null;
            }
        }
    }
}
