/*
 * Exposes purchase-order lookups, GRN summaries and details, and outstanding-order views over HTTP
 * on top of the generic DraradorBaseApiController for POPOrder. Each action makes a new
 * POPOrderBLL, BSMOutstandingPOBLL or BSMOutstandingPODetailsBLL and awaits a single call. In most
 * actions a null result becomes 404 and any other value becomes 200 carrying that value. In all
 * actions but GetPOByID, an exception is logged under "API_PO" and becomes a 400 carrying
 * ex.Message. Most parameters are simple types bound from the query string, two come from the
 * route path, and UpdateGRNPrinted reads a GRNSummaryDTO from the body.
 */
using Galvavio.Common.DTO;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using NLog;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class PurchaseOrdersController : DraradorBaseApiController<POPOrder>
    {
        [HttpGet]
        [Route("api/purchaseorders/GetPOByID/")]
        public async Task<IHttpActionResult> GetPOByID(long id)
        { 
            // Unlike the other actions here, this one has no try/catch, so an exception from
            // GetPOByID is neither logged under API_PO nor turned into a 400; it propagates to the
            // Web API pipeline. The id binds from the query string, for example GetPOByID/?id=42.
            POPOrder pOPOrder = await new POPOrderBLL().GetPOByID(id);
            if (pOPOrder == null)
            {
                return NotFound();
            }
            return Ok(pOPOrder);
        }

        [HttpGet]
        [Route("api/purchaseorders/GetZPOByOrderNumber/")]
        public async Task<IHttpActionResult> GetZPOByOrderNumber(int orderNumber)
        {
            try
            {
                // Looks up by the int order number and returns the zPOPOrder type, distinct from
                // the POPOrder that GetPOByID returns.
                zPOPOrder zPOPOrder = await new POPOrderBLL().GetZPOByOrderNumber(orderNumber);
                if (zPOPOrder == null)
                {
                    return NotFound();
                }

                return Ok(zPOPOrder);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/purchaseorders/GetListAllByPurchaseOrderId/")]
        public async Task<IHttpActionResult> GetListAllByPurchaseOrderId(long purchaseOrderId)
        {
            try
            {
                // GetOutstandingPOPItemsByOrder and GetOutstandingPOPItemsByOrderID call this same
                // BLL method. Only the route and the parameter name (purchaseOrderId here) differ.
                List<BSMOutstandingPODetailsVw> pOPItems = await new BSMOutstandingPODetailsBLL().GetOutstandingPOPItemsByOrder(purchaseOrderId);
                // Only a null list gives 404; if the BLL returns an empty list, the client gets
                // 200 with [].
                if (pOPItems == null)
                {
                    return NotFound();
                }

                return Ok(pOPItems);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        [HttpPut]
        [Route("api/purchaseorders/UpdateGRNPrinted/")]
        public async Task<IHttpActionResult> UpdateGRNPrinted(GRNSummaryDTO grn)
        {
            try
            {
                // The response carries the DTO that UpdateGRNPrinted returns, or 404 when that
                // call returns null.
                GRNSummaryDTO gRNSummaryDTO = await new POPOrderBLL().UpdateGRNPrinted(grn);

                if (gRNSummaryDTO == null)
                {
                    return NotFound();
                }

                return Ok(gRNSummaryDTO);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }


        [HttpGet]
        [Route("api/purchaseorders/GetGRNSummary/")]
        public async Task<IHttpActionResult> GetGRNSummary()
        {
            try
            {
                List<GRNSummaryDTO> gRNSummaryDTOs = await new POPOrderBLL().GetGRNSummary();

                if (gRNSummaryDTOs == null)
                {
                    return NotFound();
                }

                return Ok(gRNSummaryDTOs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/purchaseorders/GetGRNSummaryFromDate/")]
        public async Task<IHttpActionResult> GetGRNSummaryFromDate(string fromDate)
        {
            try
            {
                // fromDate arrives as raw query-string text and is passed on unparsed, so its
                // accepted format is whatever GetGRNSummaryFromDate handles. Any exception raised
                // there for an unusable value surfaces as a 400 with its message.
                List<GRNSummaryDTO> gRNSummaryDTOs = await new POPOrderBLL().GetGRNSummaryFromDate(fromDate);

                if (gRNSummaryDTOs == null)
                {
                    return NotFound();
                }

                return Ok(gRNSummaryDTOs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/purchaseorders/GetUnPrintedGRN/")]
        public async Task<IHttpActionResult> GetUnPrintedGRN()
        {
            try
            {
                // Follows the same 404-on-null rule as GetGRNSummary; an empty list comes back as
                // 200 with [].
                List<GRNSummaryDTO> gRNSummaryDTOs = await new POPOrderBLL().GetUnPrintedGRN();
                if (gRNSummaryDTOs == null)
                {
                    return NotFound();
                }

                return Ok(gRNSummaryDTOs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/purchaseorders/GetGRNDetail/")]
        public async Task<IHttpActionResult> GetGRNDetail(int grnNumber)
        {
            try
            {
                // grnNumber is an int from the query string; for example,
                // GetGRNDetail/?grnNumber=105 passes 105 to GetGRNDetail.
                List<GRNDetailDTO> gRNDetailDTOs = await new POPOrderBLL().GetGRNDetail(grnNumber);

                if (gRNDetailDTOs == null)
                {
                    return NotFound();
                }

                return Ok(gRNDetailDTOs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }


        [HttpGet]
        [Route("api/purchaseorders/GetPurchaseOrderGoodsInReport/")]
        public async Task<IHttpActionResult> GetPurchaseOrderGoodsInReport(long id)
        {
            try
            {
                // There is no null check, so if the report lookup returns null the client gets 200
                // with a null body rather than 404.
                BSMOutstandingPOsVw bSMOutstandingPOsVw = await new BSMOutstandingPOBLL().GetPurchaseOrderGoodsInReport(id);
                return Ok(bSMOutstandingPOsVw);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/purchaseorders/GetOutstandingPOs/")]
        public async Task<IHttpActionResult> GetOutstandingPOs()
        {
            try
            {
                // Reads the outstanding-order view through BSMOutstandingPOBLL.GetListAll, whereas
                // GetOutstandingPurchaseOrders returns the same BSMOutstandingPOsVw type through
                // POPOrderBLL. There is no null check, so a null result is sent as 200.
                List<BSMOutstandingPOsVw> bSMOutstandingPOsVws = await new BSMOutstandingPOBLL().GetListAll();
                return Ok(bSMOutstandingPOsVws);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// The barcode is the last path segment, bound as an int; for example,
        /// GetPurchaseOrderFromBarcodeAsync/12345 passes 12345.
        /// </summary>
        [HttpGet]
        [Route("api/purchaseorders/GetPurchaseOrderFromBarcodeAsync/{barcode}")]
        public async Task<IHttpActionResult> GetPurchaseOrderFromBarcodeAsync(int barcode)
        {
            try
            {
                BSMOutstandingPOsVw purchaseOrder = await new POPOrderBLL().GetPurchaseOrderFromBarcodeAsync(barcode);

                if (purchaseOrder == null)
                {
                    return NotFound();
                }

                return Ok(purchaseOrder);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/purchaseorders/GetOutstandingOrdersByStockCode/")]
        public async Task<IHttpActionResult> GetOutstandingOrdersByStockCode(string stockCode)
        {
            try
            {
                // The stock code goes to GetOutstandingOrdersByStockCode unchanged. An empty
                // result list still yields 200; only null yields 404.
                List<OnOrderDTO> onOrderDTOs = await new POPOrderBLL().GetOutstandingOrdersByStockCode(stockCode);

                if (onOrderDTOs == null)
                {
                    return NotFound();
                }

                return Ok(onOrderDTOs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/purchaseorders/GetOutstandingPOPItemsByOrder/")]
        public async Task<IHttpActionResult> GetOutstandingPOPItemsByOrder(long id)
        {
            try
            {
                List<BSMOutstandingPODetailsVw> pOPItems = await new BSMOutstandingPODetailsBLL().GetOutstandingPOPItemsByOrder(id);

                if (pOPItems == null)
                {
                    return NotFound();
                }

                return Ok(pOPItems);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/purchaseorders/GetOrderLinesByOrderNumber/")]
        public async Task<IHttpActionResult> GetOrderLinesByOrderNumber(int orderNumber)
        {
            try
            {
                // Looks up by the int order number rather than the long id used by GetPOByID, and
                // returns POPItem entities rather than the outstanding-details view.
                List<POPItem> pOPItems = await new POPOrderBLL().GetOrderLinesByOrderNumber(orderNumber);

                if (pOPItems == null)
                {
                    return NotFound();
                }

                return Ok(pOPItems);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/purchaseorders/GetOutstandingPOPItemsByOrderID/{orderId}")]
        public async Task<IHttpActionResult> GetOutstandingPOPItemsByOrderID(long orderId)
        {
            try
            {
                // Makes the same BLL call as GetOutstandingPOPItemsByOrder, but takes the id from
                // the path; for example, GetOutstandingPOPItemsByOrderID/42 passes 42.
                List<BSMOutstandingPODetailsVw> pOPItems = await new BSMOutstandingPODetailsBLL().GetOutstandingPOPItemsByOrder(orderId);

                if (pOPItems == null)
                {
                    return NotFound();
                }

                return Ok(pOPItems);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }
        [HttpGet]
        [Route("api/purchaseorders/GetOutstandingPurchaseOrders/")]
        public async Task<IHttpActionResult> GetOutstandingPurchaseOrders()
        {
            try
            {
                // There is no null check, so a null list is returned as 200 with a null body.
                List<BSMOutstandingPOsVw> bSMOutstandingPOsVws = await new POPOrderBLL().GetOutstandingPurchaseOrders();
                return Ok(bSMOutstandingPOsVws);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_PO");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// This empty override of the base validation hook means POPOrder entities are not checked
        /// here.
        /// </summary>
        protected override void ValidateEntity(POPOrder entity)
        {
        }
    }
}
