/*
 * Serves supplier lookups, and a supplier's stock items, over HTTP on top of the generic
 * DraradorBaseApiController for Supplier. Each action creates a new SupplierBLL, or a StockBLL for
 * stock items, awaits one query and returns 200 with the result. Any exception is logged under
 * "API-Suppliers", and the client gets a 400 carrying ex.Message. The list and filter actions
 * answer 404 when the BLL returns null, while the single-supplier lookups and the stock query send
 * a null result as 200. Listing and filtering each come in a SupplierDTO form and a separate
 * SupplierCompactDTO form.
 */
using Galvavio.Common.DTO;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.Helpers;
using Galvavio.Data.Core.DAL;
using System;
using NLog;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class SupplierController : DraradorBaseApiController<Supplier>
    {

        [HttpGet]
        [Route("api/supplier/GetListAll")]
        public async Task<IHttpActionResult> GetListAll()
        {
            try
            {
                // This makes the same BLL call as GetSupplierList below, so both routes return the
                // same result and share the same null handling.
                List<SupplierDTO> supplierDTOs = await new SupplierBLL().GetListAll();

                if (supplierDTOs == null)
                {
                    return NotFound();
                }

                return Ok(supplierDTOs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Suppliers");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/supplier/GetByAccountRef")]
        public async Task<IHttpActionResult> GetByAccountRef(string accountRef)
        {
            try
            {
                // accountRef binds from the query string. If the BLL returns null, the response is
                // 200 with a null body, not 404.
                SupplierDTO supplier = await new SupplierBLL().GetByAccountRef(accountRef);

                return Ok(supplier);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Suppliers");
                return BadRequest(ex.Message);
            }
        }


        [HttpGet]
        [Route("api/supplier/FindByFilter")]
        public async Task<IHttpActionResult> FindByFilter(string filter)
        {
            try
            {
                // The filter text goes to GetByFilter unchanged, and the matching is decided
                // there. An empty list gives 200 with []; only null gives 404.
                List<SupplierDTO> supplierDTOs = await new SupplierBLL().GetByFilter(filter);

                if (supplierDTOs == null)
                {
                    return NotFound();
                }

                return Ok(supplierDTOs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Suppliers");
                return BadRequest(ex.Message);
            }

        }

        [HttpGet]
        [Route("api/supplier/GetSuppliersSearch")]
        public async Task<IHttpActionResult> GetSuppliersSearch(string barcode)
        {
            try
            {
                // The query-string key is barcode, and the result is a single SupplierDTO; as with
                // GetByAccountRef, a null result is sent as 200.
                SupplierDTO supplier = await new SupplierBLL().GetSuppliersSearch(barcode);

                return Ok(supplier);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Suppliers");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/supplier/GetSupplierList")]
        public async Task<IHttpActionResult> GetSupplierList()
        {
            try
            {
                List<SupplierDTO> suppliers = await new SupplierBLL().GetListAll();
                if (suppliers == null)
                {
                    return NotFound();
                }

                return Ok(suppliers);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Suppliers");
                return BadRequest(ex.Message);
            }
        }


        [HttpGet]
        [Route("api/supplier/GetSupplierCompactList")]
        public async Task<IHttpActionResult> GetSupplierCompactList()
        {
            try
            {
                // GetCompactListAll returns SupplierCompactDTO items rather than SupplierDTO; a
                // null list gives 404.
                List<SupplierCompactDTO> suppliers = await new SupplierBLL().GetCompactListAll();
                if (suppliers == null)
                {
                    return NotFound();
                }

                return Ok(suppliers);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Suppliers");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/supplier/FindByFilterCompact")]
        public async Task<IHttpActionResult> FindByFilterCompact(string filter)
        {
            try
            {
                // This is the compact counterpart of FindByFilter: the same filter string goes in,
                // but the result is a list of SupplierCompactDTO items.
                List<SupplierCompactDTO> supplierDTOs = await new SupplierBLL().GetByFilterCompact(filter);

                if (supplierDTOs == null)
                {
                    return NotFound();
                }

                return Ok(supplierDTOs);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Suppliers");
                return BadRequest(ex.Message);
            }

        }

        [HttpGet]
        [Route("api/supplier/GetByAccountName")]
        public async Task<IHttpActionResult> GetByAccountName(string accountName)
        {
            try
            {
                // This single lookup by account name has no null check, so a name that yields null
                // is returned as 200.
                SupplierDTO supplier = await new SupplierBLL().GetByAccountName(accountName);

                return Ok(supplier);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Suppliers");
                return BadRequest(ex.Message);
            }
        }


        [HttpGet]
        [Route("api/supplier/GetStockItemsBySupplier")]
        public async Task<IHttpActionResult> GetStockItemsBySupplier(string supplierRef)
        {
            try
            {
                // Queries StockBLL rather than SupplierBLL, keyed by supplierRef from the query
                // string, and returns BSMStockVw rows. There is no null check.
                List<BSMStockVw> stockVws = await new StockBLL().GetStockItemsBySupplier(supplierRef);

                return Ok(stockVws);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-Suppliers");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// This empty override of the base validation hook lets Supplier entities pass here with no
        /// checks.
        /// </summary>
        protected override void ValidateEntity(Supplier entity)
        {
            ;
        }
    }

}
