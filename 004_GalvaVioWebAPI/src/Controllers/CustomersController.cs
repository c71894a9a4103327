/*
 * Exposes read-only customer lookups as GET routes under api/customer. Each endpoint creates a new
 * CustomerBLL (or StockBLL) for that request, awaits a single query, and wraps the result in a 200
 * response, so no state is shared between calls. The list endpoints turn a null result into 404.
 * The single-record, stock and address endpoints return 200 even when the result is null. Any
 * exception is logged through NlogHelper under the tag "API_Customer" and becomes a 400 response
 * carrying the exception's message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using Galvavio.Data.Core.Helpers;
using Galvavio.Data.Core;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.BLL;
using System.Data.Entity;
using System.Threading.Tasks;
using Galvavio.Global.Common;
using GalvaVio.Common.Mapping;
using System.Data.Entity.Validation;
using Galvavio.Common.DTO;

namespace GalvaVio.WebAPI.Controllers
{
    /// <summary>
    /// Placed on the class, so the attribute covers every route below.
    /// </summary>
    [Authentication]
    public class CustomersController : DraradorBaseApiController<Customer>
    {
        /// <summary>
        /// Returns full CustomerDTO records for all customers. A null from the BLL gives 404, while
        /// an empty list gives 200 with an empty array.
        /// </summary>
        [System.Web.Http.HttpGet()]
        [Route("api/customer/GetListAll")]
        public async Task<IHttpActionResult> GetListAll()
        {
            try
            {
                List<Galvavio.Common.DTO.CustomerDTO> recs = await new CustomerBLL().GetListAll();
                if (recs == null)
                    return NotFound();
                return Ok(recs);
            }
            catch (Exception ex)
            {
                // Logging comes first so the stack trace is kept. The caller then receives only
                // ex.Message as the 400 body.
                NlogHelper.LoggerAccesor.Error(ex, "API_Customer");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// No null check here, so an unknown accountRef returns 200 with null content rather than
        /// 404.
        /// </summary>
        [System.Web.Http.HttpGet()]
        [Route("api/customer/GetByAccountRef")]
        public async Task<IHttpActionResult> GetByAccountRef(string accountRef)
        {
            try
            {
                CustomerDTO cust = await new CustomerBLL().GetByAccountRef(accountRef);
                return Ok(cust);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Customer");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// The filter string reaches GetByFilter unchanged. If the query string omits it, filter
        /// binds to null and that null is what gets passed on.
        /// </summary>
        [System.Web.Http.HttpGet()]
        [Route("api/customer/FindByFilter")]
        public async Task<IHttpActionResult> FindByFilter(string filter)
        {
            try
            {
                List<Galvavio.Common.DTO.CustomerDTO> recs = await new CustomerBLL().GetByFilter(filter);
                if (recs == null)
                    return NotFound();
                return Ok(recs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Customer");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// Same flow as FindByFilter, but calls GetByFilterCompact. The response type is whatever
        /// that method returns, inferred through var.
        /// </summary>
        [System.Web.Http.HttpGet()]
        [Route("api/customer/FindByFilterCompact")]
        public async Task<IHttpActionResult> FindByFilterCompact(string filter)
        {
            try
            {
                var recs = await new CustomerBLL().GetByFilterCompact(filter);
                if (recs == null)
                    return NotFound();
                return Ok(recs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Customer");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// Looks up one customer by barcode. Like GetByAccountRef, a missing match yields 200 with
        /// null content.
        /// </summary>
        [System.Web.Http.HttpGet()]
        [Route("api/customer/GetCustomersSearch")]
        public async Task<IHttpActionResult> GetCustomersSearch(string barcode)
        {
            try
            {
                CustomerDTO cust = await new CustomerBLL().GetCustomersSearch(barcode);
                return Ok(cust);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Customer");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// Compact counterpart of GetListAll, with the same null-to-404 rule.
        /// </summary>
        [System.Web.Http.HttpGet()]
        [Route("api/customer/GetCustomerCompactList")]
        public async Task<IHttpActionResult> GetCustomerCompactList()
        {
            try
            {
                var recs = await new CustomerBLL().GetCompactListAll();
                if (recs == null)
                    return NotFound();
                return Ok(recs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Customer");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// Makes the same GetListAll call as the api/customer/GetListAll route, so both routes
        /// return identical data.
        /// </summary>
        [System.Web.Http.HttpGet()]
        [Route("api/customer/GetCustomerList")]
        public async Task<IHttpActionResult> GetCustomerList()
        {
            try
            {
                List<Galvavio.Common.DTO.CustomerDTO> recs = await new CustomerBLL().GetListAll();
                if (recs == null)
                    return NotFound();
                return Ok(recs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Customer");
                return BadRequest(ex.Message);
            }
        }
        [System.Web.Http.HttpGet()]
        [Route("api/customer/GetByAccountName")]
        public async Task<IHttpActionResult> GetByAccountName(string accountName)
        {
            try
            {
                CustomerDTO cust = await new CustomerBLL().GetByAccountName(accountName);
                return Ok(cust);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Customer");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// Uses StockBLL instead of CustomerBLL and returns BSMStockVw rows from the data layer
        /// directly, not DTOs. The customerRet value is forwarded as given, and a null list still
        /// returns 200.
        /// </summary>
        [System.Web.Http.HttpGet()]
        [Route("api/customer/GetStockItemsByCustomer")]
        public async Task<IHttpActionResult> GetStockItemsByCustomer(string customerRet)
        {
            try
            {
                List<Galvavio.Data.Core.DAL.BSMStockVw> recs = await new StockBLL().GetStockItemsByCustomer(customerRet);
                return Ok(recs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Customer");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// Returns the delivery addresses for one accountRef. There is no null check, so an empty
        /// or null result is still a 200.
        /// </summary>
        [System.Web.Http.HttpGet()]
        [Route("api/customer/GetCustomerDeliveryAddresses")]
        public async Task<IHttpActionResult> GetCustomerDeliveryAddresses(string accountRef)
        {
            try
            {
                List<CustomerDeliveryAddressDTO> recs = await new CustomerBLL().GetCustomerDeliveryAddresses(accountRef);
                return Ok(recs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Customer");
                return BadRequest(ex.Message);
            }
        }
        protected override void ValidateEntity(Customer entity)
        {

        }
    }
}
