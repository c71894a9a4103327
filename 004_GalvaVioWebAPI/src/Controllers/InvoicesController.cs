/*
 * Exposes read-only invoice queries over HTTP GET; each action builds a fresh InvoiceBLL, awaits
 * one query and returns its result as a 200 response. Simple parameters such as accountRef, id and
 * the date pairs are bound by Web API from the query string and passed through unchanged, with no
 * checks here, so any validation rests in the BLL. Exceptions thrown by the BLL call are logged
 * under the "API_Invoice" tag and turned into a 400 whose body is the exception message.
 */
using System;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.Helpers;
using System.Web.Http;

namespace GalvaVio.WebAPI.Controllers
{
    /// <summary>
    /// Placed on the class, so it covers every action declared below.
    /// </summary>
    [Authentication]
    public class InvoicesController : ApiController
    {
        [HttpGet]
        [Route("api/invoices/GetActiveInvoices")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetActiveInvoices()
        {
            try
            {
                // A new InvoiceBLL is created for each request and the controller holds no fields,
                // so no state is shared between calls.
                var result = await new InvoiceBLL().GetActiveInvoice();
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Invoice");
                // The caller receives only ex.Message as the 400 body, while the full exception
                // object goes to the log.
                return BadRequest(ex.Message);
            }      
        }

        [HttpGet]
        [Route("api/invoices/GetInvoicesByCustomer")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetInvoicesByCustomer(string accountRef)
        {
            try
            {
                var result = await new InvoiceBLL().GetInvoicesByCustomer(accountRef);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Invoice");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/invoices/GetVwListAll")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwListAll()
        {
            try
            {
                var result = await new InvoiceBLL().GetVwListAll();
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Invoice");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/invoices/GetVwByID")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetVwByID(long id)
        {
            try
            {
                // The BLL decides what comes back when no row matches this id; this action has no
                // not-found branch, so even a null result is sent with 200.
                var result = await new InvoiceBLL().GetVwByID(id);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Invoice");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// This and the two range actions below forward dateFrom and dateTo in that order without
        /// checking that dateFrom comes first; how the edges of the range are treated is left to
        /// the BLL.
        /// </summary>
        [HttpGet]
        [Route("api/invoices/GetInvoicesDateRange")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetInvoicesDateRange(DateTime dateFrom, DateTime dateTo)
        {
            try
            {
                var result = await new InvoiceBLL().GetInvoicesDateRange(dateFrom, dateTo);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Invoice");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/invoices/GetInvoicesCreditsDateRange")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetInvoicesCreditsDateRange(DateTime dateFrom, DateTime dateTo)
        {
            try
            {
                var result = await new InvoiceBLL().GetInvoicesCreditsDateRange(dateFrom, dateTo);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Invoice");
                return BadRequest(ex.Message);
            }
        }


        [HttpGet]
        [Route("api/invoices/GetAllDateRange")]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetAllDateRange(DateTime dateFrom, DateTime dateTo)
        {
            try
            {
                var result = await new InvoiceBLL().GetAllDateRange(dateFrom, dateTo);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Invoice");
                return BadRequest(ex.Message);
            }
           
        }
    }
}
