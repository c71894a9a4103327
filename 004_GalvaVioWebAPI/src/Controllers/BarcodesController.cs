/*
 * Exposes barcode and print-queue operations over HTTP, mostly by handing each request to a
 * business-layer object and returning its result. Lookups, validity and existence checks, and
 * inserts or updates are delegated to BarcodeBLL. Print-queue inserts, deletes and listings are
 * delegated to PrintQueueBLL, and raw scan parsing goes to ScanHelper. Apart from the scan action,
 * each action catches any exception, logs it and returns its message as a 400 response. Generic
 * CRUD and the validation hook come from the base controller, which calls ValidateEntity before it
 * saves.
 */
using System;
using System.Data.Entity;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using Galvavio.Common.Constants;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Entities;
using Galvavio.Data.Core.Helpers;
using CoreBase.Validation;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class BarcodesController : DraradorBaseApiController<Barcode>
    {
        /// <summary>
        /// Receives a scanned string and determines how to parse the data out of it
        /// </summary>
        [HttpGet]
        [Route("api/barcodes/scan/{code}/{inputType}")]
        public IHttpActionResult GetFromScan(string code, ScanInputType inputType)
        {
            // This action has no try/catch, so a failure while parsing reaches the Web API
            // pipeline instead of being logged and turned into a 400 with its message. The
            // inputType value is bound from its route segment to the ScanInputType enum.
            BarcodeParseResult dto = ScanHelper .GetBarcodeFromScan(code, inputType);
            return Ok(dto);
        }

        [HttpGet]
        [Route("api/barcodes/GetListByStockID")]
        public async Task<IHttpActionResult> GetListByStockID(long stockID)
        {
            try
            {
                // Each action creates its own BLL inside a using block, so the BLL is disposed
                // once the awaited call has finished and the result has been captured. The actions
                // below repeat this pattern.
                using (BarcodeBLL bll = new BarcodeBLL())
                {
                    var result = await bll.GetListByStockId(stockID);
                    return Ok(result);
                }
            }
            catch (Exception e)
            {
                // Any exception is logged under a fixed tag and its message is sent back as the
                // 400 body, so clients see the raw exception text.
                NlogHelper.LoggerAccesor.Error(e, "GetListByStockID");
                return BadRequest(e.Message);
            }
        }

        [HttpGet]
        [Route("api/barcodes/GetByBarcode")]
        public async Task<IHttpActionResult> GetByBarcode(string barcode)
        {
            try
            {
                using (BarcodeBLL bll = new BarcodeBLL())
                {
                    // The barcode arrives as a query-string value, for example
                    // api/barcodes/GetByBarcode?barcode=ABC123.
                    var result = await bll.GetByBarcode(barcode);
                    return Ok(result);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "GetByBarcode");
                return BadRequest(e.Message);
            }
        }


        [HttpGet]
        [Route("api/barcodes/barcode/{barcode}")]
        public async Task<IHttpActionResult> Barcode(string barcode)
        {
            try
            {
                using (BarcodeBLL bll = new BarcodeBLL())
                {
                    // This makes the same BLL call as GetByBarcode, but the value comes from a
                    // path segment, as in api/barcodes/barcode/ABC123.
                    var result = await bll.GetByBarcode(barcode);
                    return Ok(result);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "Barcode");
                return BadRequest(e.Message);
            }
        }

        [HttpGet]
        [Route("api/barcodes/GetListAll")]
        public async Task<IHttpActionResult> GetListAll()
        {
            try
            {
                using (BarcodeBLL bll = new BarcodeBLL())
                {
                    var result = await bll.GetListAll();
                    return Ok(result);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "GetListAll");
                return BadRequest(e.Message);
            }
        }

        [HttpGet]
        [Route("api/barcodes/GetByBarcodeID")]
        public async Task<IHttpActionResult> GetByBarcodeID(long barcodeID)
        {
            try
            {
                using (BarcodeBLL bll = new BarcodeBLL())
                {
                    // The ID is read from the query string, for example
                    // api/barcodes/GetByBarcodeID?barcodeID=42.
                    var result = await bll.GetByBarcodeId(barcodeID);
                    return Ok(result);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "GetByID");
                return BadRequest(e.Message);
            }
        }

        [HttpGet]
        [Route("api/barcodes/isvalid")]
        public async Task<IHttpActionResult> IsValid(string code)
        {
            try
            {
                using (BarcodeBLL bll = new BarcodeBLL())
                {
                    // Whatever IsBarcodeValid returns is wrapped in a 200 response, so an invalid
                    // code still yields 200 with a negative result and not an error status.
                    var result = await bll.IsBarcodeValid(code);
                    return Ok(result);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "IsValid");
                return BadRequest(e.Message);
            }
        }

        [HttpGet]
        [Route("api/barcodes/stockhasbarcode/{stockId:long}")]
        public async Task<IHttpActionResult> GetStockItemHasBarcode(long stockId)
        {
            try
            {
                using (BarcodeBLL bll = new BarcodeBLL())
                {
                    // The {stockId:long} route constraint means a non-numeric segment never
                    // matches this route, so the request does not reach this method.
                    var returnVal = await bll.StockHasBarcode(stockId);
                    return Ok(returnVal);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "GetStockItemHasBarcode");
                return BadRequest(e.Message);
            }
        }

        [HttpGet]
        [Route("api/barcodes/DoesBarcodeAlreadyExist")]
        public async Task<IHttpActionResult> DoesBarcodeAlreadyExist(string barcode)
        {
            try
            {
                using (BarcodeBLL bll = new BarcodeBLL())
                {
                    // The result is the BLL's answer for the given text, sent back with 200
                    // whether or not the barcode exists.
                    var returnVal = await bll.DoesBarcodeAlreadyExist(barcode);
                    return Ok(returnVal);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "DoesBarcodeAlreadyExist");
                return BadRequest(e.Message);
            }
        }


        [HttpPost]
        [Route("api/barcodes/InsertPrintQueue")]
        public async Task<IHttpActionResult> InsertPrintQueue(PrintQueue entity)
        {
            try
            {
                using (PrintQueueBLL bll = new PrintQueueBLL())
                {
                    // The print queue entry is bound from the request body as a PrintQueue.
                    var result = await bll.InsertPrintQueue(entity);
                    return Ok(result);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "API_Barcode");
                return BadRequest(e.Message);
            }
        }


        [HttpPost]
        [Route("api/barcodes/DeletePrintQueue")]
        public async Task<IHttpActionResult> DeletePrintQueue(BSMPrintQueueVw entity)
        {
            try
            {
                using (PrintQueueBLL bll = new PrintQueueBLL())
                {
                    // Deletion uses POST with a BSMPrintQueueVw body, not a DELETE verb with an
                    // ID, so the BLL receives the whole view row.
                    var result = await bll.DeletePrintQueue(entity);
                    return Ok(result);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "API_Barcode");
                return BadRequest(e.Message);
            }
        }

        [HttpGet]
        [Route("api/barcodes/GetPrintQueueListAll")]
        public async Task<IHttpActionResult> GetPrintQueueListAll()
        {
            try
            {
                using (PrintQueueBLL bll = new PrintQueueBLL())
                {
                    var result = await bll.GetListAll();
                    return Ok(result);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "API_Barcode");
                return BadRequest(e.Message);
            }
        }

        [HttpPost]
        [Route("api/barcodes/AddBarcode")]
        public async Task<IHttpActionResult> AddBarcode(Barcode barcode)
        {
            try
            {
                using (BarcodeBLL bll = new BarcodeBLL())
                {
                    // This POST is handled by the same BLL UpdateBarcode call as the PUT action
                    // below; the two routes differ only in verb and path.
                    var result = await bll.UpdateBarcode(barcode);
                    return Ok(result);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "API_Barcode");
                return BadRequest(e.Message);
            }
        }

        [HttpPut]
        [Route("api/barcodes/UpdateBarcode")]
        public async Task<IHttpActionResult> UpdateBarcode(Barcode barcode)
        {
            try
            {
                using (BarcodeBLL bll = new BarcodeBLL())
                {
                    var result = await bll.UpdateBarcode(barcode);
                    return Ok(result);
                }
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "updateBarcode");
                return BadRequest(e.Message);
            }
        }

        protected override void ValidateEntity(Barcode entity)
        {
            // The base class's Put and Post call this hook before saving. Validate is expected to
            // throw a ValidationException when a rule fails, and those methods catch it and return
            // a 400 with its message.
            var validation = new ValidationBuilder<Barcode>();
            // A blank or whitespace barcode fails with the scan prompt, and so does one of 61
            // characters or more; a barcode of 60 characters passes.
            validation.AddRule(x => x.Barcode1, "Barcode").NotNullOrWhitespace("Please scan a barcode").MaxLength(60);
            validation.AddRule(x => x.StockID, "Stock ID").GreaterThan(0);
            validation.AddRule(x => x.StockCode, "Stock Code").NotNullOrWhitespace().MaxLength(60);
            // The multiplier must be strictly above zero: 0 fails and 0.5 passes.
            validation.AddRule(x => x.Multiplier, "Multiplier").GreaterThan(default(decimal));
            validation.Validate(entity);
        }
    }
}
