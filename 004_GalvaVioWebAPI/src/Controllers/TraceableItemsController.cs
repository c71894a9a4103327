using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using System.Data.Entity.Core;
using Swashbuckle.Swagger.Annotations;
using GalvaVio.WebAPI.Models;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;

namespace GalvaVio.WebAPI.Controllers
{
    /// <summary>
    /// API Controller which handles traceable items.
    /// </summary>
    [Authentication]
    public class TraceableItemsController : ApiController
    {
        #region URL's
        /// <summary>
        /// URL for get the traceable items allocated to stock item in the business and other assigning modules.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetTraceableAllocations")]
        public async Task<IHttpActionResult> GetTraceableAllocations(string stockCode, long? traceItemID = null)
        {
            // Every action in this controller follows one shape: any exception is logged and
            // turned into a 400 with the exception message, so clients never see a 500 from these
            // routes and a missing record is not told apart from a failure.
            try
            {
                // traceItemID is optional and defaults to null, so callers may pass only
                // stockCode; how a null ID narrows the allocations is decided by the BLL, not
                // here.
                var result = await new BSMTraceableItemBLL().GetTraceableAllocations(stockCode, traceItemID);
                return Ok(result);
            }
            catch (Exception ex)
            {
                // The "API-Traceables" tag groups these errors in the NLog output; keep it the
                // same across actions so log filters keep matching.
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// URL for get the traceable transactions with stock out transactions that are pending to post.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetPostPendingTraceableItemsWithStockOutTransactionsAsync")]
        public async Task<IHttpActionResult> GetPostPendingTraceableItemsWithStockOutTransactionsAsync()
        {
            try
            {
                // This route takes no parameters, so the whole pending set is returned in one
                // response.
                using (var bll = new BSMTraceableTransactionBLL())
                {
                    var result = await bll.GetPostPendingTraceableItemsWithStockOutTransactionsAsync();
                    return Ok(result);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To check duplicate lot number by stid.
        /// </summary>
        /// <param name="stockID">The value of the stock id field, None.</param>
        /// <param name="lotNumber">The value of the lot number field, None.</param>
        [HttpGet]
        [Route("api/traceableitems/CheckDuplicateLotNumber")]
        public async Task<IHttpActionResult> CheckDuplicateLotNumber(long stockID, string lotNumber)
        {
            try
            {
                // The result of the duplicate check is passed back as returned, so the client
                // reads the answer straight from the BLL value.
                var result = await new BSMTraceableItemBLL().CheckDuplicateLotNumber(stockID, lotNumber);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To check duplicate serial number by stid.
        /// </summary>
        /// <param name="stockID">The value of the stock id field, None.</param>
        /// <param name="serial">The value of the serial number field, None.</param>
        [HttpGet]
        [Route("api/traceableitems/CheckDuplicateSerialNumber")]
        public async Task<IHttpActionResult> CheckDuplicateSerialNumber(long stockID, string serial)
        {
            try
            {
                // Serial duplicates are checked within one stock ID, as with lot numbers, so the
                // same serial under another stock ID is a separate question for the BLL.
                var result = await new BSMTraceableItemBLL().CheckDuplicateSerialNumber(stockID, serial);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To get entit using serialnumber
        /// </summary>
        /// <param name="stockID">The value of the stock id field, None.</param>
        /// <param name="serial">The value of the serial number field, None.</param>
        [HttpGet]
        [Route("api/traceableitems/GetBySerialAndStockID")]
        public async Task<IHttpActionResult> GetBySerialAndStockID(long stockID, string serial)
        {
            try
            {
                // The lookup is by stock ID and serial together; a serial on its own does not pick
                // the item here.
                var result = await new BSMTraceableItemBLL().GetBySerialAndStockID(stockID, serial);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// To get list entit using lotNumber
        /// </summary>
        /// <param name="stockID">The value of the stock id field, None.</param>
        /// <param name="lotNumber">The value of the Lot number field, None.</param>
        [HttpGet]
        [Route("api/traceableitems/GetListByLotNumberAndStockID")]
        public async Task<IHttpActionResult> GetListByLotNumberAndStockID(long stockID, string lotNumber)
        {
            try
            {
                // The list form may hold several items for one lot, while GetByLotNumberAndStockID
                // below returns a single entity for the same inputs.
                var result = await new BSMTraceableItemBLL().GetListByLotNumberAndStockID(stockID, lotNumber);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// To get entit using lotNumber
        /// </summary>
        /// <param name="stockID">The value of the stock id field, None.</param>
        /// <param name="lotNumber">The value of the Lot number field, None.</param>
        [HttpGet]
        [Route("api/traceableitems/GetByLotNumberAndStockID")]
        public async Task<IHttpActionResult> GetByLotNumberAndStockID(long stockID, string lotNumber)
        {
            try
            {
                var result = await new BSMTraceableItemBLL().GetByLotNumberAndStockID(stockID, lotNumber);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// To get the serial list using stockid.
        /// </summary>
        /// <param name="stockid">The value of the stock id field, None.</param>
        [HttpGet]
        [Route("api/traceableitems/GetSerialListByStockId")]
        public async Task<IHttpActionResult> GetSerialListByStockId(long stockid)
        {
            try
            {
                var result = await new BSMTraceableItemBLL().GetSerialListByStockId(stockid);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To get the traceable stock view.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetVwTraceStock")]
        public async Task<IHttpActionResult> GetVwTraceStock()
        {
            try
            {
                // The BLL is disposed by the using block once the list is returned, so it must not
                // be kept past this action.
                using (var bll = new BSMTraceableStockVwBLL())
                {
                    List<BSMTraceableStockVw> list = await bll.GetVwTraceStock();
                    return Ok(list);
                }
            }
            catch (ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To get the all audit history from view.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetVwListAll")]
        public async Task<IHttpActionResult> GetVwListAll()
        {
            try
            {
                using (var bll = new BSMTraceableTransactionBLL())
                {
                    List<BSMTraceableTransactionVw> list = await bll.GetVwListAll();
                    return Ok(list);
                }
            }
            catch (ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// URL for get the entity with ID.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetById/")]
        public async Task<IHttpActionResult> GetById(long id)
        {
            try
            {
                // The result is passed to Ok as returned, with no null check, so an unknown ID
                // gives whatever the BLL returns rather than a 404.
                var result = await new BSMTraceableItemBLL().GetById(id);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To get the setting for stock id
        /// </summary>
        /// <param name="stockid">The value of the stock id field, None.</param>
        [HttpGet]
        [Route("api/traceableitems/GetSettingsByStockID/")]
        public async Task<IHttpActionResult> GetSettingsByStockID(long stockid)
        {
            try
            {
                var result = await new BSMTraceableItemSettingBLL().GetSettingsByStockID(stockid);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// To get all list
        /// </summary>
        /// <param name="id">The value of the transaction id.</param>
        [HttpGet]
        [Route("api/traceableitems/GetListAllByTransactionID/")]
        public async Task<IHttpActionResult> GetListAllByTransactionID(long id)
        {
            try
            {

                // Only the actions that create the BLL in a using block dispose it; the one-line
                // forms elsewhere create a BLL and leave it undisposed.
                using (var bll = new BSMTraceableTransactionBLL())
                {
                    List<BSMTraceableTransaction> list = await bll.GetListAllByTransactionID(id);
                    return Ok(list);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }


        /// <summary>
        /// To get all list from views
        /// </summary>
        /// <param name="stockid">The value of the stock id field, None.</param>
        [HttpGet]
        [Route("api/traceableitems/GetVwByStockID/")]
        public async Task<IHttpActionResult> GetVwByStockID(long stockid)
        {
            try
            {
                var result = await new BSMTraceableStockVwBLL().GetVwByStockID(stockid);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To get the transaction list.
        /// </summary>
        /// <param name="id">The value of the transaction id field, None.</param>
        [HttpGet]
        [Route("api/traceableitems/GetByTransactionID/")]
        public async Task<IHttpActionResult> GetByTransactionID(long id)
        {
            try
            {
                var result = await new BSMTraceableTransactionBLL().GetByTransactionID(id);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// URL for get the entity list with stockid.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetTraceableItemsByStockID")]
        public async Task<IHttpActionResult> GetTraceableItemsByStockID(long stockid)
        {
            try
            {
                var result = await new BSMTraceableItemBLL().GetTraceableItemsByStockID(stockid);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// URL for get the entity list with stockid.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetListByStockIDAsync")]
        public async Task<IHttpActionResult> GetListByStockIDAsync(long stockid)
        {
            try
            {
                var result = await new BSMTraceableItemBLL().GetListByStockIDAsync(stockid);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }


        /// <summary>
        /// To get the traceable items by stock id and pick id.
        /// </summary>
        /// <param name="stockId">The value of the stock id field.</param>
        /// <param name="pickId">The value of the pick id field.</param>
        [HttpGet]
        [Route("api/traceableitems/GetTraceableItemsByPickID")]
        public async Task<IHttpActionResult> GetTraceableItemsByPickID(long stockId, long pickId)
        {
            try
            {
                var result = await new BSMTraceableItemBLL().GetTraceableItemsByPickID(stockId, pickId);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To get the traceable stock levels.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetListTraceableStockLevels")]
        public async Task<IHttpActionResult> GetListTraceableStockLevels()
        {
            try
            {
                var result = await new BSMTraceableItemBLL().GetListTraceableStockLevels();
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To update Traceable setting.
        /// </summary>
        /// <param name="entity">BSMTraceableItemSetting.</param>
        [HttpPut]
        [Route("api/traceableitems/SaveTraceableItemSetting")]
        public async Task<IHttpActionResult> SaveTraceableItemSetting(BSMTraceableItemSetting entity)
        {
            try
            {
                // The saved setting returned by the BLL is sent back, so the client gets any
                // values set during the save.
                BSMTraceableItemSetting obj = await new BSMTraceableItemSettingBLL().SaveTraceableItemSetting(entity);
                return Ok(obj);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To Delete a Traceable transaction.
        /// </summary>
        /// <param name="entity">BSMTraceableTransaction.</param>
        [HttpPut]
        [Route("api/traceableitems/DeleteTraceableTransaction")]
        public async Task<IHttpActionResult> DeleteTraceableTransaction(BSMTraceableTransaction entity)
        {
            try
            {

                // The bool from the BLL is returned as the body, so a failed delete that throws no
                // exception still gives a 200 with false.
                bool obj = await new BSMTraceableTransactionBLL().DeleteTraceableTransaction(entity);
                return Ok(obj);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To Delete a Traceable item.
        /// </summary>
        /// <param name="entity">BSMTraceableItem.</param>
        [HttpPut]
        [Route("api/traceableitems/DeleteTraceableItem")]
        public async Task<IHttpActionResult> DeleteTraceableItem(BSMTraceableItem entity)
        {
            try
            {
                // Deleted is set here before the BLL call, so the item is flagged on the entity
                // whatever value the client sent; the BLL receives it already marked.
                entity.Deleted = true;
                BSMTraceableItem obj = await new BSMTraceableItemBLL().DeleteTraceableItem(entity);
                return Ok(obj);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To add or update .
        /// </summary>
        /// <param name="entity">BSMTraceableItem.</param>
        [HttpPost]
        [Route("api/traceableitems/UpdateTraceableItem")]
        public async Task<IHttpActionResult> UpdateTraceableItem(BSMTraceableItem entity)
        {
            try
            {
                // One route serves both insert and update; which applies is left to Upsert.
                BSMTraceableItem obj = await new BSMTraceableItemBLL().Upsert(entity);
                return Ok(obj);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To Insert New Record Using Sp in traceable transaction.
        /// </summary>
        /// <param name="entity">BSMTraceableTransaction.</param>
        [HttpPost]
        [Route("api/traceableitems/InsertTransaction")]
        public async Task<IHttpActionResult> InsertTransaction(BSMTraceableTransaction entity)
        {
            try
            {

                using (var bll = new BSMTraceableTransactionBLL())
                {
                    // The stored entity from the BLL is returned so the client gets any values set
                    // on insert.
                    BSMTraceableTransaction obj = await bll.InsertTransaction(entity);
                    return Ok(obj);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Traceables");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// URL for get the entity with stockid.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetTraceablesByItemIDAsync/")]
        public async Task<IHttpActionResult> GetTraceablesByItemIDAsync(long stockid)
        {
            try
            {
                var result = await new BSMTraceableItemBLL().GetTraceablesByItemIDAsync(stockid);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API");
                // Unlike the actions above, these log under "API".
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// URL for get the entity with stockid.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetSerialListByStockIdAsync/")]
        public async Task<IHttpActionResult> GetSerialListByStockIdAsync(long stockid)
        {
            try
            {
                var result = await new BSMTraceableItemBLL().GetSerialListByStockIdAsync(stockid);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// URL for get the entity with stockid.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetLotListByStockIdAsync/")]
        public async Task<IHttpActionResult> GetLotListByStockIdAsync(long stockid)
        {
            try
            {
                var result = await new BSMTraceableItemBLL().GetLotListByStockIdAsync(stockid);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// URL for get the entity list with transaction id.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetByBSMTransactionIDAsync/")]
        public async Task<IHttpActionResult> GetByBSMTransactionIDAsync(long tranID)
        {
            try
            {
                var result = await new BSMTraceableItemBLL().GetByBSMTransactionIDAsync(tranID);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To get the all audit history from view.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetVwListAllFromDate")]
        public async Task<IHttpActionResult> GetVwAuditLogFromDate(string fromDate)
        {
            try
            {
                // fromDate is passed on as a raw string; parsing it and handling a bad or missing
                // value is left to the BLL.
                var list = await new BSMTraceableTransactionBLL().GetVwListAllFromDate(fromDate);
                return Ok(list);
            }

            catch (Exception ex)
            {
                // This is the one action here that does not log its exception before returning
                // 400.
                return BadRequest(ex.Message);
            }
        }
        #endregion
    }
}
