/*
 * Splits scanned text that begins with 240 into an additional product number and a lot, returned
 * as two GS1Data items in that order. The text is cut from the front step by step: the 240 value,
 * the 3101 weight, then the lot, which stops at a control character. Any parse failure returns
 * null, as does text without the 240 prefix.
 */
using Galvavio.Common.Constants;
using Galvavio.Data.Core;
using Galvavio.Data.Core.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using GS1Data = Galvavio.Common.DTO.GS1Data;


namespace Galvavio.Data.Core.Helpers {
    public class AdditionalIDHelper {
        private static string StartCode = "240";
        private static string Weight = "3101";
        private static string Lot = "10";
        public enum DataType {
            Numeric,
            Alphanumeric
        }

        public static List<GS1Data> ParseList(string data, bool throwException, bool hasCheckSum) {

            try {

                List<GS1Data> items = new List<GS1Data>();

                throwException = false;

                if (!data.StartsWith(StartCode))
                    return null;

                if (data.StartsWith(StartCode)) {
                    data = data.Substring( StartCode.Length );
                    // The 240 value runs up to the first later occurrence of 3101, whose weight is
                    // six digits long, then 10 and the lot follow. For example,
                    // 240ABC310100012310LOT1 gives ABC, then 000123, then LOT1. A missing code makes
                    // Substring throw, which returns null.
                    string val240 = data.Substring( 0 , data.IndexOf( Weight ) );
                    // Skips past the 3101 code itself, so the next six digits are read as the
                    // weight and then dropped from data.
                    data = data.Substring( data.IndexOf( Weight ) );
                    data = data.Substring( Weight.Length );
                    string val3101 = data.Substring( 0 , 6 );
                    data = data.Substring( 6 );
                    // Removes the two characters after the weight without checking that they are
                    // 10, so data then begins with the lot value.
                    data = data.Substring( Lot.Length );                    
                    string val10 = string.Empty;
                    int index = ControlCharHelper.FindControlCharIndex( data );
                    // A control character at position 0, or none at all, keeps the whole
                    // remainder; LOT1 followed by a control character at index 4 gives LOT1.
                    if ( index > 0 ) {
                        val10 = data.Substring( 0 , index );
                    }
                    else {
                        val10 = data.Substring( 0 , data.Length );
                    }


                    // Control characters are removed from both stored values, which also drops a
                    // leading one left when the lot cut took the whole remainder.
                    GS1Data val240GS1 = new GS1Data {
                        Code = "00" ,
                        Description = "Additional Product Number" ,
                        Value = new string( val240.Where( c => !Char.IsControl( c ) ).ToArray() ) ,
                        GS1Type = GS1TypeEnum.AdditionalProductNumber
                    };
                    items.Add( val240GS1 );


                    GS1Data val10GS1 = new GS1Data {
                        Code = "10" ,
                        Description = "Lot" ,
                        Value = new string( val10.Where( c => !Char.IsControl( c ) ).ToArray() ) ,
                        GS1Type = GS1TypeEnum.BatchLotNumber
                    };

                    items.Add( val10GS1 );
                }

                return items;
            }
            catch {
                return null;
            }
        }
    }
}
