/*
 * Exposes HTTP endpoints for stock, customers, tax rates, web orders, despatch notes, prices,
 * transactions and invoices. All but one are GET queries; one POST passes a web order to the
 * business layer. Each action builds a new business-layer object for that request, awaits a single
 * call on it, and returns the result as a 200 response, so the controller keeps no state and the
 * order of calls does not matter here. Any exception is logged under a filter name and turned into
 * a 400 whose body is the exception's message. Only the customer-list and customer-transaction
 * actions check for a null result and answer 404 instead.
 */
namespace GalvaVio.WebAPI.Controllers
{
    using Galvavio.Data.Core.BLL;
    using Galvavio.Data.Core.DAL;
    using Galvavio.Data.Core.Helpers;
    using System.Threading.Tasks;
    using System.Web.Http;

    /// <summary>
    /// The class-level Authentication attribute applies to every action below. Each URL comes from
    /// its Route attribute, not the method name: GetListAll, for example, answers at
    /// api/integration/GetCustomerList.
    /// </summary>
    [Authentication]
    public class IntegrationController : ApiController
    {
        [HttpGet]
        [Route("api/integration/GetStockInventory")]
        public async Task<IHttpActionResult> GetStockInventory()
        {
            try
            {
                // Whatever GetVwListAllStock returns is passed straight to Ok. A null result
                // therefore still goes out as a 200 with a null body, unlike GetListAll further
                // down, which checks for null.
                var res = await new StockBLL().GetVwListAllStock();
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                // Catching System.Exception covers failures in the BLL constructor as well as in
                // the awaited call. The error is logged under the API_Integration filter and
                // reported as a 400 with ex.Message as the body, not left to become a 500.
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetActiveStockInventory")]
        public async Task<IHttpActionResult> GetActiveStockInventory()
        {
            try
            {
                var res = await new StockBLL().GetVwActiveStock();
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetWebActiveStockInventory")]
        public async Task<IHttpActionResult> GetWebActiveStockInventory()
        {
            try
            {
                // This is the third stock listing. It differs from the two above only in which
                // StockBLL method it calls; the response is whatever shape GetWebActiveStock
                // returns.
                var res = await new StockBLL().GetWebActiveStock();
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetStockCategories")]
        public async Task<IHttpActionResult> GetStockCategories()
        {
            try
            {
                var res = await new StockBLL().GetStockCategories();
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetCustomerList")]
        public async Task<IHttpActionResult> GetListAll()
        {
            try
            {
                var list = await new CustomerBLL().GetListAll();

                // Only a null list becomes a 404 with no body. An empty but non-null result still
                // passes this check and goes out as a 200.
                if (list == null)
                {
                    return NotFound();
                }

                return Ok(list);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetCustomerByAccountRef")]
        public async Task<IHttpActionResult> GetByAccountRef(string accountRef)
        {
            try
            {
                // accountRef is a simple type, so Web API binds it from the query string, as in
                // ?accountRef=ABC. It reaches GetByAccountRef unchanged.
                var res = await new CustomerBLL().GetByAccountRef(accountRef);
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetCustomerDeliveryAddressesByAccountRef")]
        public async Task<IHttpActionResult> GetCustomerDeliveryAddressesByAccountRef(string accountRef)
        {
            try
            {
                // Uses the same accountRef query key as GetCustomerByAccountRef, but asks
                // CustomerBLL for the delivery addresses instead of the customer record.
                var res = await new CustomerBLL().GetCustomerDeliveryAddresses(accountRef);
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetCustomerByID")]
        public async Task<IHttpActionResult> GetCustomerByID(long customerID)
        {
            try
            {
                var res = await new CustomerBLL().GetById(customerID);
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetTaxRates")]
        public async Task<IHttpActionResult> GetTaxRates()
        {
            try
            {
                // This calls the same TaxCodeBLL.GetListAll as SettingsController.GetTaxCodes.
                // That action disposes the BLL and maps a null list to 404; this one returns
                // whatever comes back with a 200.
                var res = await new TaxCodeBLL().GetListAll();
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("api/integration/WebOrder")]
        public async Task<IHttpActionResult> WebOrder(Galvavio.Common.DTO.WebOrderDTO entity)
        {
            try
            {
                // entity is a complex type, so Web API reads it from the request body, and it is
                // null if the body is missing. The value UpdateWebOrder returns becomes the 200
                // body.
                var res = await new WebOrderBLL().UpdateWebOrder(entity);
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetWebOrdersByAccountRef")]
        public async Task<IHttpActionResult> GetWebOrdersByAccountRef(string accountRef)
        {
            try
            {
                // The web-order lookups here and in GetDespatchNotes share WebOrderBLL and the
                // accountRef query key; a new WebOrderBLL is created for each call.
                var res = await new WebOrderBLL().GetWebOrdersByAccountRef(accountRef);
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetDespatchNotesByAccountRef")]
        public async Task<IHttpActionResult> GetDespatchNotes(string accountRef)
        {
            try
            {
                var res = await new WebOrderBLL().GetDespatchNotes(accountRef);
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetDespatchNoteByDespatchID")]
        public async Task<IHttpActionResult> GetDespatchNotePDFByDespatchID(long despatchID)
        {
            try
            {
                // The route is named GetDespatchNoteByDespatchID, but the call fetches the PDF
                // form through WebOrderBLL. The key is the numeric despatchID from the query
                // string.
                var res = await new WebOrderBLL().GetDespatchNotePDFByDespatchID(despatchID);
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetPriceListByAccountRef")]
        public async Task<IHttpActionResult> GetPriceListByAccountRef(string accountRef, bool webActive)
        {
            try
            {
                // Both values come from the query string, as in ?accountRef=ABC&webActive=true,
                // and are passed unchanged to PriceBLL.
                var res = await new PriceBLL().GetPriceListByAccountRef(accountRef, webActive);
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/customer/GetCustomerTransactionsByAccountRef")]
        public async Task<IHttpActionResult> GetCustomerTransactionsByAccountRef(string accountRef)
        {
            try
            {
                // This route sits under api/customer rather than api/integration, and its failures
                // are logged under API_Customer. Its errors therefore land in a different log
                // category from the rest of this controller.
                var list = await new CustomerTransactionsBLL().GetCustomerTransactionsByAccountRef(accountRef);

                if (list == null)
                {
                    return NotFound();
                }

                return Ok(list);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Customer.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetInvoiceByID")]
        public async Task<IHttpActionResult> GetInvoiceByID(long invoiceID)
        {
            try
            {
                // GetInvoiceByID and GetInvoiceByInvoiceNumber reach the invoice view through
                // InvoiceBLL by two keys: the numeric invoiceID here, or the invNumber string
                // below.
                var res = await new InvoiceBLL().GetVwByID(invoiceID);
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetInvoiceByInvoiceNumber")]
        public async Task<IHttpActionResult> GetInvoiceByInvoiceNumber(string invNumber)
        {
            try
            {
                // The query key must match the parameter name. It is invNumber here but invoiceNo
                // in GetInvoicePDFByInvoiceNo, so callers send different keys for the same kind of
                // value.
                var res = await new InvoiceBLL().GetVwByInvoiceNumber(invNumber);
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/integration/GetInvoicePDFByInvoiceNo")]
        public async Task<IHttpActionResult> GetInvoicePDFByInvoiceNo(string invoiceNo)
        {
            try
            {
                // The invoice PDF comes from WebOrderBLL, not InvoiceBLL, in the same way as the
                // despatch-note PDF above.
                var res = await new WebOrderBLL().GetInvoicePDFByInvoiceNo(invoiceNo);
                return Ok(res);
            }
            catch (System.Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Integration.ToString());
                return BadRequest(ex.Message);
            }
        }
    }
}
