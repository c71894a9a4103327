/*
 * Recognises an SSCC scan by a leading "00" and returns a one-entry list whose value is everything
 * after that prefix, with no length or digit check; any other input gives null.
 */
using Galvavio.Data.Core.Entities;
using System;
using System.Collections.Generic;
using GS1Data = Galvavio.Common.DTO.GS1Data;



namespace Galvavio.Data.Core.Helpers
{
    public class SSCCHelper
    {

        public enum DataType
        {
            Numeric,
            Alphanumeric
        };

        static string StartCode = "00";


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

                                  

                    var detail = new GS1Data();
                    detail.Code = "00";
                    detail.Description = "Shipping Container Code";
                    // For "00123456789012345678" the value is "123456789012345678"; input of
                    // exactly "00" gives an empty value.
                    detail.Value = data;
                    detail.GS1Type = Galvavio.Common.Constants.GS1TypeEnum.SSCCShippingContainerCode;
                    retData.Add(detail);

                    
                }



                return retData;
            }
            catch
            {
                // Only a null data reaches this catch, because the single Substring call cannot go
                // out of range once the prefix matched.
                return null;
            }
        }
    }
}
