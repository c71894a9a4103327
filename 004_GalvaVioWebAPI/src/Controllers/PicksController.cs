/*
 * Exposes pick operations over HTTP: reading picks by id, batch reference, order or item; writing
 * and cancelling picks; and recording serial and lot traceable entries on despatch. The work goes
 * to two BLLs, BSMPickBLL for picks and BSMPickTraceableBLL for traceable entries, each created
 * new per request so nothing is held between calls. Complex arguments come from the request body
 * and simple ones from the query string. Update, traceable delete and cancel map
 * ObjectNotFoundException to 404; any other exception is logged under "API_Pick" and returned as a
 * 400 with its message.
 */
using System;
using System.Threading.Tasks;
using System.Data.Entity.Core;

using System.Web.Http;

using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.Helpers;
using Galvavio.Common.DTO;

namespace GalvaVio.WebAPI.Controllers
{
    /// <summary>
    /// Placed on the class, so it covers each action declared below.
    /// </summary>
    [Authentication]
    public class PicksController : DraradorBaseApiController<BSMPick>
    {

        /// <summary>
        /// The serial and lot despatch inserts take the same TraceableInsertDTO but call different
        /// BLL methods, and both use PUT even though they insert.
        /// </summary>
        [HttpPut]
        [Route("api/picks/InsertSerialOnDespatch")]
        public async Task<IHttpActionResult> InsertSerialOnDespatch(TraceableInsertDTO entity)
        {
            try
            {
                var result = await new BSMPickTraceableBLL().InsertSerialOnDespatch(entity);
                return Ok(result);
            }
            catch (Exception ex)
            {
                // Every action here logs under the same "API_Pick" tag, so log entries are told
                // apart by the exception itself, not by the action.
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }

        [HttpPut]
        [Route("api/picks/InsertLotOnDespatch")]
        public async Task<IHttpActionResult> InsertLotOnDespatch(TraceableInsertDTO entity)
        {
            try
            {
                var result = await new BSMPickTraceableBLL().InsertLotOnDespatch(entity);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Unlike the two despatch inserts above, this traceable insert uses POST.
        /// </summary>
        [HttpPost]
        [Route("api/picks/InsertWithTraceableTransaction")]
        public async Task<IHttpActionResult> InsertWithTraceableTransaction(TraceableInsertDTO entity)
        {
            try
            {
                var result = await new BSMPickTraceableBLL().InsertWithTraceableTransaction(entity);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }
        
        /// <summary>
        /// Passes the order view row from the body straight to BSMPickBLL; this action does no
        /// lookup of its own.
        /// </summary>
        [HttpPut]
        [Route("api/picks/UpdateToDespatchedByOrderNumber")]
        public async Task<IHttpActionResult> UpdateToDespatchedByOrderNumber(BSMSaleOrdersForPickVw order)
        {
            try
            {
                var result = await new BSMPickBLL().UpdateToDespatchedByOrderNumber(order);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }

        }

        /// <summary>
        /// SavePickTraceable and SavePick below have the same shape for their two entity types and
        /// no not-found branch, so a missing row surfaces as a 400 if the BLL throws.
        /// </summary>
        [HttpPut]
        [Route("api/picks/SavePickTraceable")]
        public async Task<IHttpActionResult> SavePickTraceable(BSMPickTraceable entity)
        {
            try
            {
                var result = await new BSMPickTraceableBLL().SavePickTraceable(entity);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }



        [HttpPut]
        [Route("api/picks/SavePick")]
        public async Task<IHttpActionResult> SavePick(BSMPick entity)
        {
            try
            {
                var result = await new BSMPickBLL().SavePick(entity);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// GetTraceableByPickID, GetListAllByPickID and GetTransacionsListByPickID all take a pick
        /// id but call three different BLL methods. Their parameter names differ (id versus
        /// pickId), and the query key must match the name for binding to work.
        /// </summary>
        [HttpGet]
        [Route("api/picks/GetTraceableByPickID")]
        public async Task<IHttpActionResult> GetTraceableByPickID(Int64 id)
        {
            try
            {
                var result = await new BSMPickTraceableBLL().GetTraceableByPickID(id);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }
        
        /// <summary>
        /// This route sits under api/traceableitems, not api/picks, so clients must use that prefix
        /// to reach it.
        /// </summary>
        [HttpGet]
        [Route("api/traceableitems/GetListAllByPickID")]
        public async Task<IHttpActionResult> GetListAllByPickID(long pickId)
        {
            try
            {
                var result =  await new BSMPickTraceableBLL().GetListAllByPickID(pickId);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/picks/GetTransacionsListByPickID")]
        public async Task<IHttpActionResult> GetTransacionsListByPickID(Int64 id)
        {
            try
            {
                var result = await new BSMPickTraceableBLL().GetTransacionsListByPickID(id);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }
        

        /// <summary>
        /// GetPickById and GetById below both call GetByIdAync with the same id type, since Int64
        /// is long, so the two routes return the same result for the same id.
        /// </summary>
        [HttpGet]
        [Route("api/picks/GetPickById")]
        public async Task<IHttpActionResult> GetPickById(Int64 pickId)
        {
            try
            {
                var result = await new BSMPickBLL().GetByIdAync(pickId);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Whatever the BLL returns for an unmatched batchRef is sent with 200, as there is no
        /// not-found branch.
        /// </summary>
        [HttpGet]
        [Route("api/picks/GetPickByBatchRef")]
        public async Task<IHttpActionResult> GetPickByBatchRef(string batchRef)
        {
            try
            {   
                var result = await new BSMPickBLL().GetPickByBatchRef(batchRef);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/picks/GetLastPickByOrder")]
        public async Task<IHttpActionResult> GetLastPickByOrder(int orderNumber)
        {
            try
            {
                // The BLL chooses which pick counts as the last one for this order number; this
                // action only forwards the number.
                var result = await new BSMPickBLL().GetLastPickByOrder(orderNumber);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/picks/GetById")]
        public async Task<IHttpActionResult> GetById(long pickId)
        {
            try
            {   
                var result = await new BSMPickBLL().GetByIdAync(pickId);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Both pickId and sopItemId must be supplied as query values, and the BLL receives them in
        /// that order.
        /// </summary>
        [HttpGet]
        [Route("api/picks/GetTracePickByIdAndSopItemId")]
        public async Task<IHttpActionResult> GetTracePickByIdAndSopItemId(long pickId, long sopItemId)
        {
            try
            {
                var result = await new BSMPickTraceableBLL().GetTracePickByIdAndSopItemId(pickId, sopItemId);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }
        
        /// <summary>
        /// Takes three query values, orderNumber, itemNumber (a short) and stockCode, and passes
        /// them to the BLL in that order.
        /// </summary>
        [HttpGet]
        [Route("api/picks/GetPickedItem")]
        public async Task<IHttpActionResult> GetPickedItem(int orderNumber, short itemNumber, string stockCode)
        {
            try
            {
                var result = await new BSMPickBLL().GetPickedItem(orderNumber, itemNumber, stockCode);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }
        
        /// <summary>
        /// POST on api/picks inserts and PUT on the same route updates; only the update maps
        /// ObjectNotFoundException to 404.
        /// </summary>
        [HttpPost]
        [Route("api/picks")]
        public async Task<IHttpActionResult> InsertPick(BSMPick pick)
        {
            try
            {
                var result =  await new BSMPickBLL().InsertAsync(pick);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }

        [HttpPut]
        [Route("api/picks")]
        public async Task<IHttpActionResult> UpdatePick(BSMPick pick)
        {
            try
            {
                var result = await new BSMPickBLL().UpdateAsync(pick);
                return Ok(result);
            }
            catch (ObjectNotFoundException)
            {
                // Not-found is returned without logging; this catch must precede the general one,
                // because C# rejects a catch after one that already covers its type.
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }


        /// <summary>
        /// Removes a traceable entry using PUT, with the id taken from the query string rather than
        /// the body or a DELETE verb.
        /// </summary>
        [HttpPut]
        [Route("api/picks/DeletePickTraceable")]
        public async Task<IHttpActionResult> DeletePickTraceable(long id)
        {
            try
            {
                var result = await new BSMPickTraceableBLL().DeletePickTraceable(id);
                return Ok(result);
            }
            catch (ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Overrides the base controller's hook for BSMPick with an empty body, so no checks are
        /// made on picks through it.
        /// </summary>
        protected override void ValidateEntity(BSMPick entity)
        {
            
        }


        /// <summary>
        /// Cancelling passes the order view row to DeletePickAsync and returns an empty 200, since
        /// that call yields no value to send back.
        /// </summary>
        [HttpPut]
        [Route("api/picks/CancelPick")]
        public async Task<IHttpActionResult> CancelPick(BSMSaleOrdersForPickVw order)
        {
            try
            {
                await new BSMPickBLL().DeletePickAsync(order);
                return Ok();
            }
            catch (ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Pick");
                return BadRequest(ex.Message);
            }
        }

    }
}
