/*
 * Exposes stock transaction operations as Web API routes under api/transactions. Each action
 * builds a fresh business-layer object for its request and mostly passes its arguments straight to
 * one method on it. BSMTransactionBLL handles BSMTransaction entities, view rows, audit logs,
 * confirmation, restore and stock-take updates. TransactionBLL handles the DTO-based inserts and
 * upserts, traceable lines, batch activity, line counts and deletes. No state is kept between
 * requests, so calls can come in any order, and the controller adds only the HTTP mapping and
 * error translation described on each action.
 */
using GalvaVio.WebAPI.Extensions;
using Galvavio.Data.Core;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.DTO;
using Galvavio.Data.Core.Helpers;
using Galvavio.Data.Core.ReportEntities;
using Galvavio.Common.DTO;
using CoreBase;
using CoreBase.Data.EF;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Web.Http;
using System.Web.Http.Results;

namespace GalvaVio.WebAPI.Controllers
{
    /// <summary>
    /// [Authentication] sits on the class, so it applies to every action below. The controller
    /// declares no fields, and Web API creates a new instance for each request, so nothing here is
    /// shared across calls.
    /// </summary>
    [Authentication]
    public class TransactionsController : ApiController
    {

        /// <summary>
        /// PUT api/transactions/Update binds the BSMTransaction from the JSON body and hands it to
        /// BSMTransactionBLL.Update. Whatever that returns is sent back with 200 OK, and the catch
        /// clauses below set the pattern most other actions copy.
        /// </summary>
        [HttpPut]
        [Route("api/transactions/Update")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Update(BSMTransaction entity)
        {
            try
            {
                // BSMTransactionBLL.Update is synchronous, so this action finishes before it first
                // returns despite the async signature.
                var result = new BSMTransactionBLL().Update(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                // ObjectNotFoundException is caught before the general Exception clause. C#
                // requires the narrower type to come first, and this order is what lets a missing
                // record reach the client as 404 instead of 400.
                return NotFound();
            }
            catch (Exception ex)
            {
                // The full exception, stack trace included, goes to the log under the tag
                // API-Trans, while the client receives only ex.Message in the 400 body. Every
                // action that logs uses this same tag, so log searches cannot tell the actions
                // apart by tag alone.
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// POST api/transactions/Insert adds a single BSMTransaction through
        /// BSMTransactionBLL.Insert, with the same 404 and 400 mapping as Update.
        /// </summary>
        [HttpPost]
        [Route("api/transactions/Insert")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Insert(BSMTransaction entity)
        {
            try
            {
                // Like Update above, this runs synchronously. InsertUnconfirmed and InsertAsync are
                // separate entry points that do not go through this path.
                var result = new BSMTransactionBLL().Insert(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Same shape as Insert, but it calls BSMTransactionBLL.InsertUnconfirmed.
        /// GetVwListAllUnconfirmed and the Confirm actions further down work with the rows this
        /// path creates.
        /// </summary>
        [HttpPost]
        [Route("api/transactions/InsertUnconfirmed")]
        public async System.Threading.Tasks.Task<IHttpActionResult> InsertUnconfirmed(BSMTransaction entity)
        {
            try
            {
                var result = new BSMTransactionBLL().InsertUnconfirmed(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Takes the BS50TransactionDTO shape instead of a BSMTransaction and goes through
        /// TransactionBLL.InsertTransaction. The DTO that method returns, not the posted one, is
        /// what the client receives. UpsertAsync further down is the PUT counterpart on the same
        /// DTO.
        /// </summary>
        [Route("api/transactions/InsertAsync")]
        [HttpPost]
        public async System.Threading.Tasks.Task<IHttpActionResult> InsertAsync(BS50TransactionDTO trans)
        {
            try
            {


                BS50TransactionDTO transaction = await new TransactionBLL().InsertTransaction(trans);


                return Ok(transaction);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// count lines for batch
        /// </summary>
        /// <returns></returns>
        [Route("api/transactions/nooflines/{batchReference}")]
        [HttpGet]
        public async System.Threading.Tasks.Task<int> GetNumberOfLinesByBatch(string batchReference)
        {
            // Unlike the other actions, this one returns a bare int rather than IHttpActionResult,
            // so the client always gets 200. Any exception yields 0, which looks the same as a
            // batch with no lines, and nothing is logged.
            try
            {
                // batchReference comes from the URL segment. DeleteBaseLinkedTransactions further
                // down uses the same template with HttpDelete, and Web API picks between the two
                // only by the HTTP verb.
                return await new TransactionBLL().GetNumberOfLinesByBatchAsync(batchReference);

            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Get a BSMTransaction by batch and stockId
        /// </summary>
        /// <returns></returns>
        [Route("api/transactions/GetTransactionAsync")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetTransactionAsync(string batch, long stockid)
        {
            try
            {


                // The query parameters arrive as (batch, stockid), but
                // TransactionBLL.GetTransactionAsync takes (stockid, batch), so the order is
                // swapped here. Keep the swap in step if either signature changes.
                BSMTransaction transaction = await new TransactionBLL().GetTransactionAsync(stockid, batch);


                // A null transaction from the BLL still produces 200 OK, not 404. Only a thrown
                // ObjectNotFoundException gives 404.
                return Ok(transaction);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Returns the whole audit log view with no filter. GetVwAuditLogFromDate and
        /// GetVwAuditLogPaged near the end are the narrowed forms of the same data.
        /// </summary>
        [Route("api/transactions/GetVwAuditLog")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwAuditLog()
        {
            try
            {
                List<BSMAuditLogVw> Outcome;

                Outcome = await new BSMTransactionBLL().GetVwAuditLog();


                return Ok(Outcome);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Both filters come from the query string. The result is a list of
        /// DespatchTransactionReportDTO report rows rather than transaction entities or view rows.
        /// </summary>
        [Route("api/transactions/GetAllByBatchReferenceAndOrderNumber")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetAllByBatchReferenceAndOrderNumber(string batchReference, int orderNumber)
        {
            try
            {

                List<DespatchTransactionReportDTO> Outcome;

                Outcome = await new BSMTransactionBLL().GetAllByBatchReferenceAndOrderNumber(batchReference, orderNumber);


                return Ok(Outcome);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// The quantity is decimal?, so a null from the BLL reaches the client as 200 with a null
        /// value rather than 404. Callers have to treat null separately from zero.
        /// </summary>
        [Route("api/transactions/GetPendingDespatchQuantity")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetPendingDespatchQuantity(long salesOrderItemID, int orderNumber, string batchReference)
        {
            try
            {

                decimal? Outcome;

                Outcome = await new BSMTransactionBLL().GetPendingDespatchQuantity(salesOrderItemID, orderNumber, batchReference);


                return Ok(Outcome);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// From this action on, the list reads hold BSMTransactionBLL in a using block. The
        /// instance is disposed as the action returns, which is after the awaited list is in hand
        /// but before Web API serializes the response.
        /// </summary>
        [Route("api/transactions/GetErrorVwListAllByBatchReferenceAndSalesOrderNumber")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetErrorVwListAllByBatchReferenceAndSalesOrderNumber(string batchReference, int orderNumber)
        {
            try
            {
                using (BSMTransactionBLL m_Bll = new BSMTransactionBLL())
                {
                    List<BSMTransactionVw> Outcome;

                    Outcome = await m_Bll.GetErrorVwListAllByBatchReferenceAndSalesOrderNumber(batchReference, orderNumber);


                    // Returning from inside the using still runs Dispose. Outcome is a List, so
                    // its items are already in memory when that happens.
                    return Ok(Outcome);
                }
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Differs from the previous action only in which BLL method it calls. Both take the same
        /// two query values and return BSMTransactionVw rows, so keep them in step if the
        /// parameters change.
        /// </summary>
        [Route("api/transactions/GetVwListAllByBatchReferenceAndSalesOrderNumber")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwListAllByBatchReferenceAndSalesOrderNumber(string batchReference, int orderNumber)
        {
            try
            {
                using (BSMTransactionBLL m_Bll = new BSMTransactionBLL())
                {
                    List<BSMTransactionVw> Outcome;

                    Outcome = await m_Bll.GetVwListAllByBatchReferenceAndSalesOrderNumber(batchReference, orderNumber);


                    return Ok(Outcome);
                }
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Returns BSMTransaction entities rather than the view rows most neighbouring actions
        /// return. No input narrows the list, so the BLL decides what counts as unposted.
        /// </summary>
        [Route("api/transactions/GetListAllUnPosted")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetListAllUnPosted()
        {
            try
            {
                using (var m_Bll = new BSMTransactionBLL())
                {
                    List<BSMTransaction> Outcome;

                    Outcome = await m_Bll.GetListAllUnPosted();


                    return Ok(Outcome);
                }
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// holdStockFromPosting is read from the query string and passed unchanged to
        /// GetVwListAllPending. The controller does not interpret it.
        /// </summary>
        [Route("api/transactions/GetVwListAllPending")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwListAllPending(bool holdStockFromPosting)
        {
            try
            {
                using (var m_Bll = new BSMTransactionBLL())
                {
                    List<BSMTransactionVw> Outcome;

                    Outcome = await m_Bll.GetVwListAllPending(holdStockFromPosting);


                    return Ok(Outcome);
                }
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Unfiltered view rows. GetListAll just below returns the same scope as BSMTransaction
        /// entities instead.
        /// </summary>
        [Route("api/transactions/GetVwListAll")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwListAll()
        {
            try
            {
                using (var m_Bll = new BSMTransactionBLL())
                {
                    List<BSMTransactionVw> Outcome;

                    Outcome = await m_Bll.GetVwListAll();


                    return Ok(Outcome);
                }
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Entity counterpart of GetVwListAll, held in a using block like the other list reads.
        /// </summary>
        [Route("api/transactions/GetListAll")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetListAll()
        {
            try
            {
                using (var m_Bll = new BSMTransactionBLL())
                {
                    List<BSMTransaction> Outcome;

                    Outcome = await m_Bll.GetListAll();


                    return Ok(Outcome);
                }
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// View rows that BSMTransactionBLL.GetVwListAllErrors selects. No parameters, so the whole
        /// set comes back in one response.
        /// </summary>
        [Route("api/transactions/GetVwListAllErrors")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwListAllErrors()
        {
            try
            {
                using (var m_Bll = new BSMTransactionBLL())
                {
                    List<BSMTransactionVw> Outcome;

                    Outcome = await m_Bll.GetVwListAllErrors();


                    return Ok(Outcome);
                }
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Stock-take view rows. UpdateStockTake and SetStockTakePosted further down are the write
        /// actions for the same area.
        /// </summary>
        [Route("api/transactions/GetVwListAllStockTake")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwListAllStockTake()
        {
            try
            {
                using (var m_Bll = new BSMTransactionBLL())
                {
                    List<BSMTransactionVw> Outcome;

                    Outcome = await m_Bll.GetVwListAllStockTake();


                    return Ok(Outcome);
                }
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// View rows for transactions not yet confirmed, such as those written through
        /// InsertUnconfirmed. Confirm and ConfirmByBatch take rows of this same BSMTransactionVw
        /// type.
        /// </summary>
        [Route("api/transactions/GetVwListAllUnconfirmed")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwListAllUnconfirmed()
        {
            try
            {

                using (var m_Bll = new BSMTransactionBLL())
                {
                    List<BSMTransactionVw> Outcome;

                    Outcome = await m_Bll.GetVwListAllUnconfirmed();


                    return Ok(Outcome);
                }
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// All BSMTransaction entities for one batch reference from the query string. A batch with
        /// no rows comes back as whatever list the BLL returns, still with 200.
        /// </summary>
        [Route("api/transactions/GetAllByBatchReference")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetAllByBatchReference(string batchReference)
        {
            try
            {

                using (var m_Bll = new BSMTransactionBLL())
                {
                    List<BSMTransaction> Outcome;

                    Outcome = await m_Bll.GetAllByBatchReference(batchReference);


                    return Ok(Outcome);
                }
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Uses TransactionBLL rather than BSMTransactionBLL, and it needs all four query values to
        /// pick the line. itemNumber is a short, and the nullable result is returned as is, so null
        /// still gives 200.
        /// </summary>
        [Route("api/transactions/GetPendingStockQuantityByBatchReference")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetPendingStockQuantityByBatchReference(string batchReference, int orderNumber, string stockCode, short itemNumber)
        {
            try
            {
                decimal? pendingQty = await new TransactionBLL().GetPendingStockQuantityByBatchReference(batchReference, orderNumber, stockCode, itemNumber);

                return Ok(pendingQty);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Looks up one entity by batch and purchase order item. When nothing matches, the outcome
        /// depends on the BLL: a thrown ObjectNotFoundException gives 404, while a null return
        /// gives 200.
        /// </summary>
        [Route("api/transactions/GetByBatchReferenceAndPOPItemId")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetByBatchReferenceAndPOPItemId(string batchReference, long purchaseOrderItemID)
        {
            try
            {

                using (var m_Bll = new BSMTransactionBLL())
                {
                    BSMTransaction Outcome;

                    Outcome = await m_Bll.GetByBatchReferenceAndPOPItemId(batchReference, purchaseOrderItemID);


                    return Ok(Outcome);
                }
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// This is an HttpGet with a complex parameter. Under Web API's default binding, tranId
        /// comes from the query string, while line, a TraceableLineDTO, is read from the request
        /// body.
        /// </summary>
        [Route("api/transactions/GetTraceableIdByTransactionId")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetTraceableIdByTransactionId(long tranId, TraceableLineDTO line)
        {
            try
            {


                long traceableID = await new TransactionBLL().GetTraceableIdByTransactionId(tranId, line);


                return Ok(traceableID);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// POST that inserts or updates a traceable line through
        /// TransactionBLL.UpsertTraceableAsync. It returns the DTO the BLL gives back, not the
        /// posted one. InsertTraceableAsync further down is the insert-only path.
        /// </summary>
        [Route("api/transactions/UpsertTraceableAsync")]
        [HttpPost]
        public async System.Threading.Tasks.Task<IHttpActionResult> UpsertTraceableAsync(TraceableTransactionDTO line)
        {
            try
            {


                TraceableTransactionDTO newline = await new TransactionBLL().UpsertTraceableAsync(line);


                return Ok(newline);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Awaits BSMTransactionBLL.InsertWithTraceableItem with the InsertWithTraceableItemDTO
        /// from the body. The result is returned as produced, with the usual 404 and 400 mapping.
        /// </summary>
        [HttpPost]
        [Route("api/transactions/InsertWithTraceableItem")]
        public async System.Threading.Tasks.Task<IHttpActionResult> InsertWithTraceableItem(InsertWithTraceableItemDTO entity)
        {
            try
            {
                var result = await new BSMTransactionBLL().InsertWithTraceableItem(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// PUT for stock-take changes, carried in UpdateStockTakeDTO and passed whole to the BLL.
        /// </summary>
        [HttpPut]
        [Route("api/transactions/UpdateStockTake")]
        public async System.Threading.Tasks.Task<IHttpActionResult> UpdateStockTake(UpdateStockTakeDTO entity)
        {
            try
            {
                var result = await new BSMTransactionBLL().UpdateStockTake(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Confirms the rows of a batch described by UpdateToConfirmedByBatchReferenceDTO.
        /// UpdateBatchAsync further down takes a similar batch-and-flag request but goes through
        /// TransactionBLL.
        /// </summary>
        [HttpPut]
        [Route("api/transactions/UpdateToConfirmedByBatchReference")]
        public async System.Threading.Tasks.Task<IHttpActionResult> UpdateToConfirmedByBatchReference(UpdateToConfirmedByBatchReferenceDTO entity)
        {
            try
            {
                var result = await new BSMTransactionBLL().UpdateToConfirmedByBatchReference(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Takes a BSMTransactionVw, the same row type the Vw list actions return, so a client can
        /// send back a row it fetched. The BLL's Confirm decides which stored record that row maps
        /// to.
        /// </summary>
        [HttpPut]
        [Route("api/transactions/Confirm")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Confirm(BSMTransactionVw entity)
        {
            try
            {
                var result = await new BSMTransactionBLL().Confirm(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Same input type as Confirm, but it calls ConfirmByBatch, so the row posted here selects
        /// a batch rather than a single transaction.
        /// </summary>
        [HttpPut]
        [Route("api/transactions/ConfirmByBatch")]
        public async System.Threading.Tasks.Task<IHttpActionResult> ConfirmByBatch(BSMTransactionVw entity)
        {
            try
            {
                var result = await new BSMTransactionBLL().ConfirmByBatch(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Batch-wide restore driven by a posted view row. RestoreByVw and RestoreByVwList below
        /// are the single-row and list forms.
        /// </summary>
        [HttpPut]
        [Route("api/transactions/RestoreByBatch")]
        public async System.Threading.Tasks.Task<IHttpActionResult> RestoreByBatch(BSMTransactionVw entity)
        {
            try
            {
                var result = await new BSMTransactionBLL().RestoreByBatch(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Restores the one transaction the posted view row refers to.
        /// </summary>
        [HttpPut]
        [Route("api/transactions/RestoreByVw")]
        public async System.Threading.Tasks.Task<IHttpActionResult> RestoreByVw(BSMTransactionVw entity)
        {
            try
            {
                var result = await new BSMTransactionBLL().RestoreByVw(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// The list is bound from the JSON body and passed on as is. An empty list reaches
        /// RestoreByVwList unchanged, and the controller does not check it for null.
        /// </summary>
        [HttpPut]
        [Route("api/transactions/RestoreByVwList")]
        public async System.Threading.Tasks.Task<IHttpActionResult> RestoreByVwList(List<BSMTransactionVw> entity)
        {
            try
            {
                var result = await new BSMTransactionBLL().RestoreByVwList(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Marks stock-take rows as posted using the UpdateStockTakeSageDateDTO from the body.
        /// Whatever result the BLL returns is sent back with 200.
        /// </summary>
        [HttpPut]
        [Route("api/transactions/SetStockTakePosted")]
        public async System.Threading.Tasks.Task<IHttpActionResult> SetStockTakePosted(UpdateStockTakeSageDateDTO entity)
        {
            try
            {
                var result = await new BSMTransactionBLL().SetStockTakePosted(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// The route is reversepick, while the method is named PutReversePick. It hands the picked
        /// BSMTransaction to BSMTransactionBLL.ReversePickAsync and returns its result.
        /// </summary>
        [HttpPut]
        [Route("api/transactions/reversepick")]
        public async System.Threading.Tasks.Task<IHttpActionResult> PutReversePick(BSMTransaction picked)
        {
            try
            {

                var result = await new BSMTransactionBLL().ReversePickAsync(picked);


                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// PUT counterpart of InsertAsync on the same BS50TransactionDTO shape. It returns the DTO
        /// that TransactionBLL.UpsertAsync produces.
        /// </summary>
        [HttpPut]
        [Route("api/transactions/UpsertAsync")]
        public async System.Threading.Tasks.Task<IHttpActionResult> UpsertAsync(BS50TransactionDTO trans)
        {
            try
            {
                BS50TransactionDTO transaction = await new TransactionBLL().UpsertAsync(trans);

                return Ok(transaction);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        [HttpPut]
        [Route("api/transactions/UpdateBatchAsync")]
        public async System.Threading.Tasks.Task<IHttpActionResult> UpdateBatchAsync(UpdateBatchRequestDTO req)
        {
            try
            {


                // The request DTO is unpacked here. If the body is missing, Web API binds req as
                // null, this dereference throws NullReferenceException, and the general catch
                // turns that into 400 with its message.
                var rowsUpdated = await new TransactionBLL().UpdateBatchAsync(req.BatchReference, req.Confirmed);


                return Ok(rowsUpdated);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Awaits BSMTransactionBLL.InsertWithTraceableTransaction. Its input DTO differs from the
        /// one used by InsertWithTraceableItem.
        /// </summary>
        [HttpPost]
        [Route("api/transactions/InsertWithTraceableTransaction")]
        public async System.Threading.Tasks.Task<IHttpActionResult> InsertWithTraceableTransaction(InsertWithTraceableTransactionDTO entity)
        {
            try
            {
                var result = await new BSMTransactionBLL().InsertWithTraceableTransaction(entity);
                return Ok(result);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Insert traceable transaction and child items
        /// </summary>
        /// <returns></returns>
        [Route("api/transactions/InsertTraceableAsync")]
        [HttpPost]
        public async System.Threading.Tasks.Task<IHttpActionResult> InsertTraceableAsync(TraceableTransactionDTO line)
        {
            // Insert-only path for a TraceableTransactionDTO, as opposed to UpsertTraceableAsync
            // above. The client receives the DTO returned by the BLL.
            try
            {


                TraceableTransactionDTO newline = await new TransactionBLL().InsertTraceableAsync(line);


                return Ok(newline);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }


        /// <summary>
        /// Get list of activity for batch
        /// </summary>
        /// <returns></returns>
        [Route("api/transactions/batchActivityPaged/{batchRef}")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetActivityByBatchPaged(string batchRef)
        {
            try
            {
                // GetBatchActivityPagedAsync returns the query itself, which is paged below.
                var transactions =  new TransactionBLL().GetBatchActivityPagedAsync(batchRef);

                // Only PageSize is set, to 50. The action takes no page number, so the other
                // SupplierQueryParams paging values keep whatever defaults that type gives them,
                // and the client cannot ask for a later page.
                var resultParameters = new SupplierQueryParams()
                {
                    PageSize = 50
                };

                // The query runs during this await, inside the try, so its database failures map
                // to 404 or 400 like any other error here.
                var page = await transactions.ToPagedListAsync(resultParameters);


                return Ok(page);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }


        /// <summary>
        /// Get list of activity for batch
        /// </summary>
        /// <returns></returns>
        [Route("api/transactions/batchActivity/{batchRef}")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetActivityByBatch(string batchRef)
        {
            try
            {
                // Unpaged form of the action above. It returns the full activity list for the
                // batch in one response.
                var list = await new TransactionBLL().GetBatchActivityAsync(batchRef);

                return Ok(list);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// The {id:long} constraint means a non-numeric id does not match this route at all, so
        /// routing answers 404 before the action runs. The int from DeleteBatchByIDAsync is
        /// returned as is.
        /// </summary>
        [Route("api/transactions/deleteByID/{id:long}")]
        [HttpDelete]
        public async System.Threading.Tasks.Task<IHttpActionResult> DeleteBatchByID(long id)
        {
            try
            {
                int deleted = await new TransactionBLL().DeleteBatchByIDAsync(id);


                return Ok(deleted);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Delete 
        /// </summary>
        /// <returns></returns>
        [Route("api/transactions/DeleteBatchAsync")]
        [HttpDelete]
        public async System.Threading.Tasks.Task<IHttpActionResult> DeleteBatchByBatchref(string batchReference)
        {
            try
            {
                // batchReference is read from the query string even though the verb is DELETE. The
                // int the BLL returns is sent back unchanged.
                int deleted = await new TransactionBLL().DeleteBatchByBatchRefAsync(batchReference);


                return Ok(deleted);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Delete 
        /// </summary>
        /// <returns></returns>
        [Route("api/transactions/nooflines/{batchRef}")]
        [HttpDelete]
        public async System.Threading.Tasks.Task<IHttpActionResult> DeleteBaseLinkedTransactions(string batchRef, string stockCode)
        {
            try
            {
                // Shares the nooflines/{batchRef} template with GetNumberOfLinesByBatch and is
                // selected by the DELETE verb. stockCode comes from the query string, and the bool
                // result is returned with 200.
                bool deleted = await new TransactionBLL().DeleteBaseLinkedTransactions(batchRef, stockCode);


                return Ok(deleted);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }




        /// <summary>
        /// Delete 
        /// </summary>
        /// <returns></returns>
        [Route("api/transactions/ClearPOOrderItemTransactionsAsync")]
        [HttpDelete]
        public async System.Threading.Tasks.Task<IHttpActionResult> ClearPOOrderItemTransactionsAsync(long poOrderItemID, string batchReference)
        {
            try
            {
                // Clears transactions for one purchase order item within a batch. Both values come
                // from the query string, and the BLL's int is returned.
                int deleted = await new TransactionBLL().ClearPOOrderItemTransactionsAsync(poOrderItemID, batchReference);


                return Ok(deleted);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Delete 
        /// </summary>
        /// <returns></returns>
        [Route("api/transactions/ClearSOOrderItemTransactionsAsync")]
        [HttpDelete]
        public async System.Threading.Tasks.Task<IHttpActionResult> ClearSOOrderItemTransactionsAsync(long sopOrderItemID, string batchReference)
        {
            try
            {
                // Sales order counterpart of the action above, keyed by sopOrderItemID and
                // batchReference.
                int deleted = await new TransactionBLL().ClearSOOrderItemTransactionsAsync(sopOrderItemID, batchReference);


                return Ok(deleted);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        /// <summary>
        /// Delete 
        /// </summary>
        /// <returns></returns>
        [Route("api/transactions/ClearTransactionsAsync")]
        [HttpDelete]
        public async System.Threading.Tasks.Task<IHttpActionResult> ClearTransactionsAsync(long stockId, string batchReference)
        {
            try
            {
                // Clears by stock id within a batch, again returning the int from TransactionBLL.
                int deleted = await new TransactionBLL().ClearTransactionsAsync(stockId, batchReference);


                return Ok(deleted);
            }
            catch (System.Data.Entity.Core.ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        [Route("api/transactions/GetVwListAllFromDate")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwListAllFromDate(string fromDate)
        {
            // This action and the two below have no ObjectNotFoundException clause, so a not-found
            // error here becomes 400 with the message rather than 404. fromDate stays a string,
            // and any parsing is left to the BLL.
            try
            {
                List<BSMTransactionVw> Outcome;

                Outcome = await new BSMTransactionBLL().GetVwListAllFromDate(fromDate);


                return Ok(Outcome);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        [Route("api/transactions/GetVwAuditLogFromDate")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwAuditLogFromDate(string fromDate)
        {
            try
            {
                List<BSMAuditLogVw> Outcome;

                // fromDate is passed as the raw string, as in GetVwListAllFromDate. A value the
                // BLL cannot use surfaces as an exception and then a 400.
                Outcome = await new BSMTransactionBLL().GetVwAuditLogFromDate(fromDate);


                return Ok(Outcome);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }

        [Route("api/transactions/GetVwAuditLogPaged")]
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwAuditLogPaged(int pageNumber, int pageSize)
        {
            try
            {
                List<BSMAuditLogVw> Outcome;

                // pageNumber and pageSize go to the BLL unchecked, so zero or negative values
                // reach it exactly as sent.
                Outcome = await new BSMTransactionBLL().GetVwAuditLogPaged(pageNumber, pageSize);


                return Ok(Outcome);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Trans");
                return BadRequest(ex.Message);

            }
        }




    }
}
