/*
 * Serves despatched sales-order data over HTTP under the api/despatch routes. Each action creates
 * its own business-layer object, makes one call on it and returns the result as 200 OK, so actions
 * share no state and need no call order. GET actions read single records, error lists, despatched
 * or pending orders, and per-layout-group email and print queues with their counts. POST actions
 * flag records as emailed or printed, singly or in bulk, and update or save despatches. Every
 * action uses the same try/catch: an exception raised inside it is logged under "API_Despatch" and
 * answered as 400 Bad Request carrying the exception message.
 */
using Galvavio.Common.DTO;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.UI;

namespace GalvaVio.WebAPI.Controllers
{
    /// <summary>
    /// The Authentication attribute is declared once on the class, not on each action.
    /// </summary>
    [Authentication]
    public class DespatchController : ApiController
    {
        [HttpGet]
        [Route("api/despatch/GetBySOPOrderId")]
        public async Task<IHttpActionResult> GetBySOPOrderId(long id)
        {
            try
            {
                BSMDespatchedSOPOrder entity;

                // The lookup key is the sales order id, not the record's own id (GetById below
                // uses that). Whatever the BLL returns, including null, goes out with 200 because
                // no action has a not-found branch.
                entity = await new BSMDespatchedSOPOrderBLL().GetBySOPOrderId(id);

                return Ok(entity);

            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                // The response body is the raw exception message, so the client sees the same text
                // that was logged.
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/despatch/GetById")]
        public async Task<IHttpActionResult> GetById(long id)
        {
            try
            {
                BSMDespatchedSOPOrder entity;

                entity = await new BSMDespatchedSOPOrderBLL().GetById(id);

                return Ok(entity);

            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/despatch/GetByBatchReferenceAndOrderNumber")]
        public async Task<IHttpActionResult> GetByBatchReferenceAndOrderNumber(string batchReference, int orderNumber)
        {
            try
            {
                BSMSalesOrderDespatchReportVw entity;

                // This reads from a separate view BLL and returns a report row matched on both the
                // batch reference and the order number.
                entity = await new BSMSalesOrderDespatchReportVwBLL().GetByBatchReferenceAndOrderNumber(batchReference, orderNumber);

                return Ok(entity);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/despatch/GetDespatchErrors")]
        public async Task<IHttpActionResult> GetDespatchErrors()
        {
            try
            {
                List<BSMDespatchedSOPOrder> list;

                // The BLL decides which records count as errors; the controller only relays the
                // list.
                list = await new BSMDespatchedSOPOrderBLL().GetListAllErrors();

                return Ok(list);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/despatch/GetListAllDespatched")]
        public async Task<IHttpActionResult> GetListAllDespatched()
        {
            try
            {
                List<BSMDespatchedSOPOrderVw> list;

                // Despatched and pending lists (next action) both return view rows
                // (BSMDespatchedSOPOrderVw), not the BSMDespatchedSOPOrder entities that
                // GetListAll returns.
                list = await new BSMDespatchedSOPOrderBLL().GetListAllDespatched();

                return Ok(list);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/despatch/GetListAllPendingDespatch")]
        public async Task<IHttpActionResult> GetListAllPendingDespatch()
        {
            try
            {
                List<BSMDespatchedSOPOrderVw> list;

                list = await new BSMDespatchedSOPOrderBLL().GetListAllPendingDespatch();

                return Ok(list);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }

        }

        [HttpGet]
        [Route("api/despatch/GetListAll")]
        public async Task<IHttpActionResult> GetListAll()
        {
            try
            {
                List<BSMDespatchedSOPOrder> list;

                // Unlike the despatched and pending actions, this returns every record as the base
                // entity with no filter applied here.
                list = await new BSMDespatchedSOPOrderBLL().GetListAll();

                return Ok(list);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }

        }

        [HttpGet]
        [Route("api/despatch/GetCountToEmail")]
        public async Task<IHttpActionResult> GetCountToEmail(long layoutGroupID)
        {
            try
            {
                int retVal;

                // The count is scoped to one layout group. It pairs with GetToEmail, which returns
                // the matching records for the same layoutGroupID.
                retVal = await new BSMDespatchedSOPOrderBLL().GetCountToEmail(layoutGroupID);

                return Ok(retVal);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/despatch/GetCountToPrint")]
        public async Task<IHttpActionResult> GetCountToPrint(long layoutGroupID)
        {
            try
            {
                int retVal;

                // This is the print-side counterpart of GetCountToEmail and pairs with GetToPrint
                // for the same layout group.
                retVal = await new BSMDespatchedSOPOrderBLL().GetCountToPrint(layoutGroupID);
                return Ok(retVal);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/despatch/GetToEmail")]
        public async Task<IHttpActionResult> GetToEmail(long layoutGroupID)
        {
            try
            {
                List<BSMDespatchedSOPOrder> retVal;

                // Only records for the given layout group are returned. Once each is sent, the
                // client posts it back to SetEmailed.
                retVal = await new BSMDespatchedSOPOrderBLL().GetToEmail(layoutGroupID);

                return Ok(retVal);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("api/despatch/SetEmailed")]
        public async Task<IHttpActionResult> SetEmailed(BSMDespatchedSOPOrder entity)
        {
            // Any failure is logged and returned as 400 Bad Request with its message.
            try
            {
                // The using block disposes the BLL after the awaited save finishes, including when
                // it returns from inside the block or throws.
                using (var bll = new BSMDespatchedSOPOrderBLL())
                {
                    BSMDespatchedSOPOrder retVal;
                    // The flag and timestamp are set on the posted entity before saving, so any
                    // BSMEmailed or ModifiedDate value sent by the client is overwritten. A null
                    // body makes this line throw, which the catch turns into a 400.
                    entity.BSMEmailed = true;
                    // The modification time comes from GalvavioDataContext.GetDateTime rather than
                    // from a clock read in the controller.
                    entity.ModifiedDate = GalvavioDataContext.GetDateTime();

                    retVal = await bll.SetEmailed(entity);

                    return Ok(retVal);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/despatch/GetSalesOrderCheck")]
        public async Task<IHttpActionResult> GetSalesOrderCheck()
        {
            try
            {
                List<SalesOrderCheckDTO> list;

                // This uses the view BLL and returns SalesOrderCheckDTO objects instead of entity
                // rows.
                list = await new BSMDespatchedSOPOrderVwBLL().GetSalesOrderCheck();

                return Ok(list);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/despatch/GetToPrint")]
        public async Task<IHttpActionResult> GetToPrint(long layoutGroupID)
        {
            try
            {
                List<BSMDespatchedSOPOrder> retVal;

                // This is the print counterpart of GetToEmail. Each record returned here is
                // expected back at SetPrinted.
                retVal = await new BSMDespatchedSOPOrderBLL().GetToPrint(layoutGroupID);

                return Ok(retVal);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }

        }

        [HttpPost]
        [Route("api/despatch/SetPrinted")]
        public async Task<IHttpActionResult> SetPrinted(BSMDespatchedSOPOrder entity)
        {
            // As in SetEmailed, a failure is returned as 400 with its message.
            try
            {
                using (var bll = new BSMDespatchedSOPOrderBLL())
                {
                    BSMDespatchedSOPOrder retVal;
                    // Same pattern as SetEmailed: the printed flag and modification time are
                    // forced server-side before the BLL saves the entity.
                    entity.BSMPrinted = true;
                    entity.ModifiedDate = GalvavioDataContext.GetDateTime();

                    retVal = await bll.SetPrinted(entity);

                    return Ok(retVal);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("api/despatch/SetAllPrinted")]
        public async Task<IHttpActionResult> SetAllPrinted()
        {
            try
            {
                bool retVal;

                // This takes no input; the bulk update is decided entirely by the BLL, and its
                // bool result is relayed as is.
                retVal = await new BSMDespatchedSOPOrderBLL().SetAllPrinted();

                return Ok(retVal);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }

        }

        [HttpPost]
        [Route("api/despatch/SetAllEmailed")]
        public async Task<IHttpActionResult> SetAllEmailed()
        {
            try
            {
                bool retVal;

                // This is the bulk counterpart of SetEmailed. No layout group is passed, so the
                // scope of the update is set inside the BLL.
                retVal = await new BSMDespatchedSOPOrderBLL().SetAllEmailed();
                return Ok(retVal);

            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("api/despatch/UpdateDespatchSOPOrder")]
        public async Task<IHttpActionResult> UpdateDespatchSOPOrder(BSMDespatchedSOPOrder entity)
        {
            try
            {
                using (var bll = new BSMDespatchedSOPOrderBLL())
                {
                    // The posted entity goes to the BLL unchanged: unlike SetEmailed and
                    // SetPrinted, no fields are stamped here. The return value of Update is passed
                    // straight to Ok.
                    var retVal = bll.Update(entity);

                    return Ok(retVal);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("api/despatch/SaveDespatch")]
        public async Task<IHttpActionResult> SaveDespatch(SaveDespatchDTO entity)
        {
            try
            {
                using (var bll = new BSMDespatchedSOPOrderBLL())
                {
                    bool retVal;

                    // The whole SaveDespatchDTO is handed to the BLL, which reports the outcome as
                    // a bool. A false result still comes back with 200.
                    retVal = await bll.SaveDespatch(entity);

                    return Ok(retVal);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/despatch/GetListAllDespatchedFromDate")]
        public async Task<IHttpActionResult> GetListAllDespatchedFromDate(string fromDate)
        {
            try
            {
                List<BSMDespatchedSOPOrderVw> list;

                // fromDate arrives as a raw query string and is passed through unparsed. A value
                // the BLL cannot handle only becomes a 400 if the BLL throws.
                list = await new BSMDespatchedSOPOrderVwBLL().GetListAllDespatchedFromDate(fromDate);

                return Ok(list);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Despatch", null);
                return BadRequest(ex.Message);
            }
        }
    }
}
