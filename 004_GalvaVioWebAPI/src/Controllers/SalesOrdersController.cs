/*
 * Exposes sales order, pick, lock and back-order lookups and actions as HTTP endpoints under
 * api/salesorders. Each action creates a new business-layer object for that one request and awaits
 * a single call on it, so no state is kept between requests. Where SOPOrderBLL hands back a query,
 * the action itself runs it with the Entity Framework async extensions, inside the action's try
 * block. Every action follows the same shape: await the call, return 200 with the result, and on
 * any exception log it under one shared tag and return 400 with the exception's message.
 * UnlockSalesOrder is the one exception to this shape: it turns a missing object into a 404.
 */
namespace GalvaVio.WebAPI.Controllers
{
    using Galvavio.Common.DTO;
    using Galvavio.Data.Core.BLL;
    using Galvavio.Data.Core.DAL;
    using Galvavio.Data.Core.Entities;
    using Galvavio.Data.Core.Helpers;
    using Galvavio.Data.Core.ReportEntities;
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core;
    using System.Web.Http;

    /// <summary>
    /// Defines the <see cref="SalesOrdersController" />
    /// </summary>
    [Authentication]
    public class SalesOrdersController : ApiController
    {
        /// <summary>
        /// defines the routes for open sales order calls returns 200 upon succesfull retrieval
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/openall")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetOpenSalesOrders()
        {
            // Every action wraps its whole body in this same try/catch, so an exception from
            // creating the BLL, from the database call or from building the response becomes a
            // logged 400 rather than escaping the action.
            try
            {
                // GetOpenSalesOrders returns a query, and ToListAsync runs it against the database
                // only at this await; no matching rows gives an empty list and a 200, not an
                // error.
                var result = await new SOPOrderBLL().GetOpenSalesOrders().ToListAsync();
                // Ok passes the list through Web API content negotiation, so the client's Accept
                // header decides how the list is serialised.
                return Ok(result);
            }
            catch (System.Exception err)
            {
                // Every action in this controller logs with the same "API_SalesOrder" tag, so the
                // logged exception and its stack trace, not the tag, show which endpoint failed.
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                // The exception's Message text goes back to the caller in the 400 body as-is, so a
                // caller sees the same text that was written to the log.
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetAllOrders
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetAllOrders")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetAllOrders()
        {
            // Takes no parameters, and the route has no template values, so a call always asks for
            // the full set that GetAllOrders returns.
            try
            {
                // Unlike the open-orders call above, GetAllOrders is awaited directly with no
                // ToListAsync here, so the BLL method itself decides how its rows are
                // materialised.
                var result = await new SOPOrderBLL().GetAllOrders();
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Get order by search id route
        /// </summary>
        /// <param name="salesOrderId"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/open")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetOpenSalesOrderById(long salesOrderId)
        {
            // salesOrderId is not in the route template, so it is bound from the query string,
            // e.g. api/salesorders/open?salesOrderId=42; "open" and "openall" are two separate
            // routes.
            try
            {
                // FirstOrDefaultAsync yields null when no open order has this id, and Ok(null)
                // still answers 200 with a null body, so callers must test the content instead of
                // waiting for a 404.
                var result = await new SOPOrderBLL().GetOpenSalesOrderById(salesOrderId).FirstOrDefaultAsync();
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetPickableOrdersList
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetPickableOrdersList")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetPickableOrdersList()
        {
            // Same query-then-ToListAsync path as GetOpenSalesOrders: the BLL builds the query and
            // this action runs it.
            try
            {
                // An empty result gives 200 with an empty list, never a 404.
                var result = await new SOPOrderBLL().GetPickableOrdersList().ToListAsync();
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetDespatchableOrdersList
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetDespatchableOrdersList")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetDespatchableOrdersList()
        {
            // Also materialised here with ToListAsync; GetSalesOrderReadyForDespatch further down
            // calls a different SOPOrderBLL method, so the two despatch lists are built
            // separately.
            try
            {
                // The query runs at this await, so a database failure surfaces inside the try and
                // becomes a 400.
                var result = await new SOPOrderBLL().GetDespatchableOrdersList().ToListAsync();
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetReadyForPickById
        /// </summary>
        /// <param name="id">The id<see cref="long"/></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/pickable/{id:long}")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetReadyForPickById(long id)
        {
            // The {id:long} constraint means api/salesorders/pickable/15 binds id = 15, while
            // pickable/abc does not match this route at all and never reaches the action.
            try
            {
                // IsSalesOrderReadyForPickById is awaited directly and whatever it returns is sent
                // as the 200 content, with no further checks here.
                var result = await new SOPOrderBLL().IsSalesOrderReadyForPickById(id);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }


        /// <summary>
        /// order has been picked and is ready for despatch
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetSalesOrderReadyForDespatch")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetSalesOrderReadyForDespatch()
        {
            // Takes no parameters; the whole list returned by GetSalesOrderReadyForDespatch is
            // sent back.
            try
            {
                // Materialised with ToListAsync, so the database query runs here, inside the try
                // block.
                var result = await new SOPOrderBLL().GetSalesOrderReadyForDespatch().ToListAsync();
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetSalesOrderReadyForDespatchById
        /// </summary>
        /// <param name="soId">The soId<see cref="long"/></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetSalesDespatchDetailsById")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetSalesOrderReadyForDespatchById(long soId)
        {
            // The route path is GetSalesDespatchDetailsById while the method is named
            // GetSalesOrderReadyForDespatchById; clients call the route path, with soId in the
            // query string, e.g. GetSalesDespatchDetailsById?soId=15.
            try
            {
                // soId goes to the BLL unchecked, so zero or a negative number is passed on like
                // any other value.
                var result = await new SOPOrderBLL().GetSalesOrderReadyForDespatchById(soId);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetSalesOrderLinesByOrderNumber
        /// </summary>
        /// <param name="orderNumber">The orderNumber<see cref="int"/></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetSalesOrderLinesByOrderNumber")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetSalesOrderLinesByOrderNumber(int orderNumber)
        {
            // orderNumber is an int here, while IsSalesOrderLocked and UnlockSalesOrder take a
            // long, so the same order number is bound to different types depending on the
            // endpoint.
            try
            {
                // The BLL's result is returned as the 200 content unchanged.
                var result = await new SOPOrderBLL().GetSalesOrderLinesByOrderNumber(orderNumber);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetPickedSalesOrderLinesByOrderNumber
        /// </summary>
        /// <param name="orderNumber">The orderNumber<see cref="int"/></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetPickedSalesOrderLinesByOrderNumber")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetPickedSalesOrderLinesByOrderNumber(int orderNumber)
        {
            // Takes the same int orderNumber query value as GetSalesOrderLinesByOrderNumber, but
            // routes it to the BLL method GetPickedSalesOrderLinesByOrderNumber.
            try
            {
                // Whatever the BLL returns, including an empty result, is sent back with 200.
                var result = await new SOPOrderBLL().GetPickedSalesOrderLinesByOrderNumber(orderNumber);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// search by barcode
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/search")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetSalesOrderFromBarcode(string barcode)
        {
            // barcode comes from the query string, e.g. api/salesorders/search?barcode=..., and
            // nothing here checks it before it reaches the BLL.
            try
            {
                // Whatever the lookup returns is sent back with a 200, so a barcode with no
                // matching order does not by itself produce a 404 here.
                var result = await new SOPOrderBLL().GetSalesOrderFromBarcode(barcode);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetSOPOrderTraceableLines
        /// </summary>
        /// <param name="sopOrderId">The sopOrderId<see cref="long"/></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/traceablelines/{sopOrderId}")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetSOPOrderTraceableLines(long sopOrderId)
        {
            // {sopOrderId} has no type constraint, unlike pickable/{id:long}, so a non-numeric
            // segment still matches this route and is left to parameter binding to convert to
            // long.
            try
            {
                // The BLL method called here is GetSOPOrderTraceableLinesAsync, which differs from
                // the action's name.
                var result = await new SOPOrderBLL().GetSOPOrderTraceableLinesAsync(sopOrderId);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the DeletePick
        /// </summary>
        /// <param name="order">The order<see cref="BSMSaleOrdersForPickVw"/></param>
        /// <returns></returns>
        [HttpPost]
        [Route("api/salesorders/DeletePick")]
        public async System.Threading.Tasks.Task<IHttpActionResult> DeletePick(BSMSaleOrdersForPickVw order)
        {
            // DeletePick is a POST whose complex parameter is read from the request body; no
            // ModelState check is made, so the bound object, null included, goes straight to
            // BSMPickBLL.
            try
            {
                await new BSMPickBLL().DeletePick(order);
                // Ok() with no content answers 200 with an empty body once the BLL call completes
                // without throwing.
                return Ok();
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the IsSalesOrderLocked
        /// </summary>
        /// <param name="orderNumber">The orderNumber<see cref="long"/></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/IsSalesOrderLocked")]
        public async System.Threading.Tasks.Task<IHttpActionResult> IsSalesOrderLocked(long orderNumber)
        {
            // orderNumber is a long from the query string, e.g.
            // IsSalesOrderLocked?orderNumber=1001.
            try
            {
                // Lock status is read through BSMTransactionBLL, while LockSalesOrder,
                // UnlockSalesOrder and GetLockedSalesOrders go through BSMLockBLL.
                var result = await new BSMTransactionBLL().IsSalesOrderLocked(orderNumber);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }
        /// <summary>
        /// Defines the LockSalesOrder
        /// </summary>
        /// <param name="oLock">The oLock<see cref="BSMLock"/></param>
        /// <returns></returns>
        [HttpPost]
        [Route("api/salesorders/LockSalesOrder")]
        public async System.Threading.Tasks.Task<IHttpActionResult> LockSalesOrder(BSMLock oLock)
        {
            // oLock is read from the POST body, and, as with DeletePick, no ModelState check is
            // made before it is passed on.
            try
            {
                // The value LockSalesOrder returns is sent to the caller as the 200 content.
                var result = await new BSMLockBLL().LockSalesOrder(oLock);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the UnlockSalesOrder
        /// </summary>
        /// <param name="orderNumber">The orderNumber<see cref="long"/></param>
        /// <returns></returns>
        [HttpDelete]
        [Route("api/salesorders/UnlockSalesOrder")]
        public async System.Threading.Tasks.Task<IHttpActionResult> UnlockSalesOrder(long orderNumber)
        {
            // Called with HTTP DELETE and orderNumber in the query string, e.g. DELETE
            // api/salesorders/UnlockSalesOrder?orderNumber=1001.
            try
            {
                await new BSMLockBLL().UnlockSalesOrder(orderNumber);
                // Success answers 200 with an empty body.
                return Ok();
            }
            catch (ObjectNotFoundException)
            {
                // An ObjectNotFoundException from the BLL becomes a 404 and is not logged; this
                // catch has to stay above the general Exception catch, because C# rejects a catch
                // clause that an earlier one already covers.
                return NotFound();
            }
            catch (System.Exception err)
            {
                // Any other failure takes the usual log-and-400 path.
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetItems
        /// </summary>
        /// <param name="orderNumber">The orderNumber<see cref="int"/></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/{orderNumber}/items")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetItems(int orderNumber)
        {
            // The template binds orderNumber from the path, e.g. api/salesorders/1001/items; with
            // no constraint on {orderNumber}, the segment is converted to int during parameter
            // binding.
            try
            {
                // GetItems is the only order-number lookup in this controller that takes the
                // number from the path rather than the query string.
                var result = await new SOPOrderBLL().GetItems(orderNumber);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }

        }



        /// <summary>
        /// Defines the HasItemAlreadyBeenPicked
        /// </summary>
        /// <param name="batchReference">The batchReference</param>
        /// <param name="orderNumber">The orderNumber<see cref="int"/></param>
        /// <param name="stockCode">The stockCode</param>
        /// <param name="itemNumber">The itemNumber<see cref="short"/></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/HasItemAlreadyBeenPicked")]
        public async System.Threading.Tasks.Task<IHttpActionResult> HasItemAlreadyBeenPicked(string batchReference, int orderNumber, string stockCode, short itemNumber)
        {
            // All four values come from the query string; itemNumber is a short, so a value above
            // 32767 cannot be bound to it.
            try
            {
                // Arguments are passed in the order batchReference, orderNumber, stockCode,
                // itemNumber; the strings are not checked here, so an empty or missing value
                // reaches the BLL as it is.
                var result = await new BSMPickBLL().HasItemAlreadyBeenPicked(batchReference, orderNumber, stockCode, itemNumber);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }


        #region

        /// <summary>
        /// Defines the GetAllocationLinesByItemId
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetAllocationLinesByItemId")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetAllocationLinesByItemId(long itemId)
        {
            // itemId is a long taken from the query string.
            try
            {
                // Allocation lines for an item come from this SOPOrderBLL call; back-order lines
                // for the same item come from a separate call in the next action.
                var result = await new SOPOrderBLL().GetAllocationLinesByItemId(itemId);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetBackOrderLinesByItemId
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetBackOrderLinesByItemId")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetBackOrderLinesByItemId(long itemId)
        {
            // Same itemId query input as GetAllocationLinesByItemId.
            try
            {
                // Whatever GetBackOrderLinesByItemId returns is sent back with 200.
                var result = await new SOPOrderBLL().GetBackOrderLinesByItemId(itemId);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }




        /// <summary>
        /// Defines the GetPickHistory
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetPickHistory")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetPickHistory()
        {
            // No parameters: the action returns everything GetListAll yields, with no paging or
            // filter here, so the response grows with the stored rows.
            try
            {
                // BSMPickHistoryVwBLL is used only by this action in this controller.
                var result = await new BSMPickHistoryVwBLL().GetListAll();
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetLockedSalesOrders
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetLockedSalesOrders")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetLockedSalesOrders()
        {
            // Like GetPickHistory, this returns the full GetListAll result with no filter.
            try
            {
                // Reads through BSMLockBLL, the same class that LockSalesOrder and
                // UnlockSalesOrder call.
                var result = await new BSMLockBLL().GetListAll();
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetBackOrders
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetBackOrders")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetBackOrders()
        {
            // Returns the full list from GetListAll with no parameters or filtering.
            try
            {
                // GetBackOrderLinesByItemId and GeBackOrderLinesByStockCode answer narrower
                // questions through other BLL classes; this call uses BSMBackOrderVwBLL.
                var result = await new BSMBackOrderVwBLL().GetListAll();
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetOrderLinesByOrderNumber
        /// </summary>
        /// <param name="orderNumber"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetOrderLinesByOrderNumber")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetOrderLinesByOrderNumber(int orderNumber)
        {
            // orderNumber is an int from the query string.
            try
            {
                // This goes through SOPOrderBLL, while the similarly named
                // GetAllLinesByOrderNumber below goes through SOPItemBLL.
                var result = await new SOPOrderBLL().GetOrderLinesByOrderNumber(orderNumber);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetPickedListAll
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetPickedListAll")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetPickedListAll()
        {
            // No parameters: the whole picked list is returned.
            try
            {
                // GetPickedListAll and GetPickableListAll below are two methods on the same
                // BSMSaleOrdersForPickVwBLL class.
                var result = await new BSMSaleOrdersForPickVwBLL().GetPickedListAll();
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetPickableListAll
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetPickableListAll")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetPickableListAll()
        {
            // Same BLL class as GetPickedListAll, but calls GetPickableListAll.
            try
            {
                // Result is returned as the 200 content without filtering.
                var result = await new BSMSaleOrdersForPickVwBLL().GetPickableListAll();
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetLinesListAll
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetLinesListAll")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetLinesListAll()
        {
            // No parameters: every line GetLinesListAll returns is sent back.
            try
            {
                // From here on, most line lookups go through SOPItemBLL rather than SOPOrderBLL.
                var result = await new SOPItemBLL().GetLinesListAll();
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetPickableVwListAllByOrderNumber
        /// </summary>
        /// <param name="orderNumber"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetPickableVwListAllByOrderNumber")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetPickableVwListAllByOrderNumber(int orderNumber)
        {
            // orderNumber is an int from the query string.
            try
            {
                // Calls GetPickableVwListAllByOrderNumber; GetAllVwListAllByOrderNumber below
                // takes the same input but calls a different SOPItemBLL method.
                var result = await new SOPItemBLL().GetPickableVwListAllByOrderNumber(orderNumber);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetAllVwListAllByOrderNumber
        /// </summary>
        /// <param name="orderNumber"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetAllVwListAllByOrderNumber")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetAllVwListAllByOrderNumber(int orderNumber)
        {
            // orderNumber comes from the query string as an int.
            try
            {
                // Whatever the BLL returns is sent back with 200.
                var result = await new SOPItemBLL().GetAllVwListAllByOrderNumber(orderNumber);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetAllLinesByOrderNumber
        /// </summary>
        /// <param name="orderNumber"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetAllLinesByOrderNumber")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetAllLinesByOrderNumber(int orderNumber)
        {
            // Same int orderNumber query input as the two actions above.
            try
            {
                // Uses SOPItemBLL, unlike GetOrderLinesByOrderNumber, which uses SOPOrderBLL.
                var result = await new SOPItemBLL().GetAllLinesByOrderNumber(orderNumber);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GeBackOrderLinesByStockCode
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GeBackOrderLinesByStockCode")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GeBackOrderLinesByStockCode(string stockCode)
        {
            // The route string, not the method name, fixes the URL, so the spelling
            // GeBackOrderLinesByStockCode is what clients call; changing the string changes the
            // URL.
            try
            {
                // stockCode goes to the BLL unchecked, so an empty or missing value is passed on
                // as it is.
                var result = await new SOPItemBLL().GeBackOrderLinesByStockCode(stockCode);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetAllLinesByStockCode
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetAllLinesByStockCode")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetAllLinesByStockCode(string stockCode)
        {
            // stockCode is a string from the query string, e.g.
            // GetAllLinesByStockCode?stockCode=ABC.
            try
            {
                // Calls SOPItemBLL.GetAllLinesByStockCode; GeBackOrderLinesByStockCode above takes
                // the same input but calls a different method.
                var result = await new SOPItemBLL().GetAllLinesByStockCode(stockCode);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetById
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetById")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetById(int orderID)
        {
            // orderID is an int taken from the query string, e.g. GetById?orderID=7.
            try
            {
                // This lookup uses SOPOrderBLL, while GetByOrderNumber below uses SOPItemBLL.
                var result = await new SOPOrderBLL().GetById(orderID);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetByOrderNumber
        /// </summary>
        /// <param name="orderNumber"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetByOrderNumber")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetByOrderNumber(int orderNumber)
        {
            // orderNumber is an int from the query string.
            try
            {
                // Whatever SOPItemBLL.GetByOrderNumber returns, null included, is sent back with
                // 200.
                var result = await new SOPItemBLL().GetByOrderNumber(orderNumber);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        /// <summary>
        /// Defines the GetNotDespatchedByOrderNumberForPickedTraceables
        /// </summary>
        /// <param name="orderNumber"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/salesorders/GetNotDespatchedByOrderNumberForPickedTraceables")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetNotDespatchedByOrderNumberForPickedTraceables(int orderNumber)
        {
            // orderNumber is an int from the query string.
            try
            {
                // This lookup goes through BSMPickBLL, the same class that DeletePick and
                // HasItemAlreadyBeenPicked use.
                var result = await new BSMPickBLL().GetNotDespatchedByOrderNumberForPickedTraceables(orderNumber);
                return Ok(result);
            }
            catch (System.Exception err)
            {
                NlogHelper.LoggerAccesor.Error(err, "API_SalesOrder", null);
                return BadRequest(err.Message);
            }
        }

        #endregion

    }
}
