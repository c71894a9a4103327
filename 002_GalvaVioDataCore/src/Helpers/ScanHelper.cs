/*
 * Turns a raw scanner string into a stock lookup. CentralisedScanAsync first tries the
 * control-character-free text as a direct barcode and, if that finds stock, aborts when StockBLL
 * reports the text as a bin code. When the setting allows, it then parses GS1 data, retries with
 * the GTIN or AID entry, and finally repeats the direct lookup. GetBarcodeFromScan only extracts a
 * barcode and quantity multiplier through GS1 and then HIBC parsing, and GetGS1Details returns the
 * parsed entries alone.
 */
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galvavio.Common.Constants;
using GS1Data = Galvavio.Common.DTO.GS1Data;


namespace Galvavio.Data.Core.Helpers
{
    public static class ScanHelper
    {
        /// <summary>
        /// int.TryParse accepts only whole numbers within the Int32 range: "-42" is true,
        /// "12345678901" overflows and is false, and "1.5" is false.
        /// </summary>
        public static bool IsNumeric(string input)
        {
            int OutNumeric;
            return int.TryParse(input, out OutNumeric);
        }

        public static async Task<GS1StockItem> CentralisedScanAsync(string barcodeText, ScanInputType barcodeType)
        {
            var setBLL = new BSMSettingBLL();
            var appSetting = await setBLL.GetAsync();


            // Stripping control characters such as the GS separator gives the text used for stock
            // lookups, while GS1 parsing below still receives barcodeText with its separators.
            string codeCleaned = new string(barcodeText.Where(c => !char.IsControl(c)).ToArray());

            bool CheckForGS1Barcode = appSetting.CheckForGS1Barcode;


            // This first lookup passes checkBin true; any hit is tested with IsBinCode before it
            // is accepted.
            var retData = new GS1StockItem() { ScannedBarcode = codeCleaned, StockItem = await GetStockItemFromBarcodeAsync(codeCleaned, true), GS1Details = new List<GS1Data>() };

            
            //if scannedbarcode is a bincode then we need to abort
            if (retData.StockItem != null)
            {
                // A bin code returns at once with AbortScan set and StockItem still filled;
                // otherwise the direct match is returned without any GS1 parsing.
                if(new StockBLL().IsBinCode(codeCleaned)==true)
                {
                    retData.AbortScan = true;
                    return retData;
                }
                retData.StockItemFoundFromGS1 = false;
                retData.GS1Details = new List<GS1Data>();
                return retData;
            }

            if (CheckForGS1Barcode == true)
            {
                
                // HasCheckSum is set on the GS1 type itself, so the value is shared with every
                // other caller of GS1.ParseList.
                GS1.HasCheckSum = false;

                List<GS1Data> gs1Details = GS1.ParseList(barcodeText, false, false);
                if (gs1Details == null)
                {
                    gs1Details = new List<GS1Data>();
                }

                // The "XX" placeholder keeps the cleaned text when nothing parsed, and the "Type"
                // entry added next records the scan input type, so GS1Details is never empty on
                // this path.
                if (gs1Details.Count == 0)
                {
                    //barcode must be non 1D or 2D format.  
                    var newRecord = new GS1Data();
                    newRecord.Code = "XX";
                    newRecord.Description = "NON-GS1 Barcode";
                    newRecord.Value = codeCleaned;
                    newRecord.GS1Type = GS1TypeEnum.NoGS1Data;
                    gs1Details.Add(newRecord);
                }

                var newRecordType = new GS1Data();
                newRecordType.Code = "Type";
                newRecordType.Description = barcodeType.ToString();
                newRecordType.Value = "";
                newRecordType.GS1Type = GS1TypeEnum.NoGS1Data;
                gs1Details.Add(newRecordType);



                retData.GS1Details = gs1Details;


                if (retData.StockItem == null)
                {

                    // The GTIN is tried as parsed and then with leading zeros removed, e.g.
                    // "00012345" then "12345"; GTIN records whichever form matched. Neither lookup
                    // uses the bin fallback.
                    var gtinData = gs1Details.FirstOrDefault(x => x.GS1Type == GS1TypeEnum.GTIN);
                    if (gtinData != null)
                    {
                        retData.StockItem = await GetStockItemFromBarcodeAsync(gtinData.Value.ToString(), false);

                        if (retData.StockItem != null)
                        {
                            retData.GTIN = gtinData.Value.ToString();
                        }
                        else
                        {
                            retData.StockItem = await GetStockItemFromBarcodeAsync(gtinData.Value.TrimStart(new char[] { '0' }), false);
                            if (retData.StockItem != null)
                            {
                                retData.GTIN = gtinData.Value.TrimStart(new char[] { '0' });
                            }
                        }


                        if (retData.StockItem != null)
                        {
                            retData.StockItemFoundFromGS1 = true;
                        }
                    }


                    // An AID entry is looked up after the GTIN and, when it matches, replaces both
                    // StockItem and GTIN, so it takes precedence over a GTIN match.
                    var addId = gs1Details.FirstOrDefault(x => x.GS1Type == GS1TypeEnum.AIDString);

                    if (addId != null)
                    {
                        Stock addIdStockItem = await GetStockItemFromBarcodeAsync(addId.Value.ToString(), false);
                        if (addIdStockItem != null)
                        {
                            retData.StockItem = addIdStockItem;
                            retData.GTIN = addId.Value.ToString();
                        }
                       
                        
                        if (retData.StockItem != null)
                        {
                            retData.StockItemFoundFromGS1 = true;
                        }

                    }
                }
            }
            else
            {
                retData.GS1Details = new List<GS1Data>();
            }

            // Reached with no stock when the GS1 check is off or the GS1 data matched nothing; the
            // cleaned text is looked up again with the bin fallback, and a bin code aborts as it
            // does at the top.
            if (retData.StockItem == null)
            {
                //finally try to get stockitem directly from barcode
                retData.StockItem = await GetStockItemFromBarcodeAsync(codeCleaned, true);

                if (retData.StockItem != null)
                {
                    if (new StockBLL().IsBinCode(codeCleaned) == true)
                    {
                        retData.AbortScan = true;
                        return retData;
                    }
                    retData.StockItemFoundFromGS1 = false;
                }

            }

            return retData;
        }

        /// <summary>
        /// Parses the raw text, so GS separators still end variable-length fields, and never
        /// returns an empty list. Unparsed scans get one "XX" entry holding the cleaned text.
        /// </summary>
        public static List<GS1Data> GetGS1Details(string barcodeText)
        {
            string codeCleaned = new string(barcodeText.Where(c => !char.IsControl(c)).ToArray());


            // GS1.HasCheckSum is not set here, so this parse uses whatever value was last
            // assigned, and no "Type" entry is added.
            List<GS1Data> gs1Details = GS1.ParseList(barcodeText, false, false);
            if (gs1Details == null)
            {
                gs1Details = new List<GS1Data>();
            }

            if (gs1Details.Count() == 0)
            {
                var data = new GS1Data() { Code = "XX", Description = "NON-GS1 Barcode", Value = codeCleaned, GS1Type = GS1TypeEnum.NoGS1Data };
                gs1Details.Add(data);
            }
            return gs1Details;
        }

        /// <summary>
        /// Returns the GTIN and the quantity found by GS1 or HIBC parsing, with a default
        /// multiplier of 1. When neither parser yields entries, or there is no GTIN entry, the
        /// untouched barcodeText, control characters included, is returned.
        /// </summary>
        public static BarcodeParseResult GetBarcodeFromScan(string barcodeText, Galvavio.Common.Constants.ScanInputType barcodeType)
        {

            GS1.HasCheckSum = false;

            GS1Data newRecord;


            decimal qty = 1;
            //parse gs1
            List<GS1Data> gs1Details = GS1.ParseList(barcodeText, false, false);
            if (gs1Details == null)
            {
                gs1Details = new List<GS1Data>();
            }
            if (gs1Details.Count == 0)
            {

                gs1Details = HIBC.ParseList(barcodeText, false, false);

                if (gs1Details == null)
                {
                    gs1Details = new List<GS1Data>();
                }

                if (gs1Details.Count == 0)
                {
                    //Nothing could be parsed.  We treat the whole thing as the barcode.
                    return new BarcodeParseResult() { Barcode = barcodeText, Multiplier = qty };
                }

            }



            newRecord = new GS1Data();
            newRecord.Code = "Type";
            newRecord.Description = barcodeType.ToString();
            newRecord.Value = "";
            newRecord.GS1Type = GS1TypeEnum.NoGS1Data;
            gs1Details.Add(newRecord);


            //Get the QTY
            var qtyorig = gs1Details.FirstOrDefault(x => x.GS1Type == GS1TypeEnum.QTYNumber);
            // Convert.ToDecimal parses with the current culture: "12" gives 12, while text it
            // cannot parse is ignored and the multiplier stays 1. HIBC results carry no quantity
            // entry, so they always give 1.
            if (qtyorig != null)
            {
                try
                {
                    qty = Convert.ToDecimal(qtyorig.Value);
                }
                catch
                {
                }

            }

            //get gtin.  

            var gtinparsed = gs1Details.FirstOrDefault(x => x.GS1Type == GS1TypeEnum.GTIN);


            // The GTIN is returned as parsed, leading zeros included, unlike the zero-trimmed
            // retry in CentralisedScanAsync.
            if (gtinparsed != null)
            {
                return new BarcodeParseResult() { Barcode = gtinparsed.Value, Multiplier = qty };
            }




            //Last resort is we return the passed in string back
            return new BarcodeParseResult() { Barcode = barcodeText, Multiplier = qty };
        }




        /// <summary>
        /// Looks the text up as a stock barcode. On a miss with checkBin true, BinScanCheck may
        /// rewrite barcodeText through its ref parameter, and when it returns true the rewritten
        /// text is looked up once more. With checkBin false a miss returns null.
        /// </summary>
        private static async Task<Stock> GetStockItemFromBarcodeAsync(string barcodeText, bool checkBin)
        {
            Stock stItem = null;
            var stBll = new StockBLL();

            stItem = await stBll.GetStockByBarcodeAsync(barcodeText);
            if (stItem != null)
            {
                return stItem;
            }
            if (stItem == null && checkBin == true)
            {
                if (BinScanHelper.BinScanCheck(ref barcodeText) == true)
                {

                    stItem = await stBll.GetStockByBarcodeAsync(barcodeText);
                }
                else
                {

                    return null;
                }

            }

            return stItem;
        }
    }
}
