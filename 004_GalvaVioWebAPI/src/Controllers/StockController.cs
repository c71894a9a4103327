/*
 * Exposes stock lookups, searches, barcode scans and a few stock updates as Web API actions. Most
 * actions create a new StockBLL for each request and pass their query values straight to it. Get
 * is the exception: it reads the BSMStockQuantityVw view directly through the DataContext
 * inherited from the base controller. Every action wraps its work in the same try/catch. An
 * exception thrown inside an action body is logged under the "API_Stock" tag, and its message is
 * sent back as a 400 Bad Request.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using GalvaVio.WebAPI.Extensions;
using Galvavio.Common;
using Galvavio.Common.Constants;
using Galvavio.Common.DTO;
using Galvavio.Data.Core;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Entities;
using Galvavio.Data.Core.Helpers;
using Galvavio.Global;
using GS1StockItem = Galvavio.Data.Core.Entities.GS1StockItem;
using CoreBase.Validation;

namespace GalvaVio.WebAPI.Controllers
{
    /// <summary>
    /// Requests must pass the Authentication filter before any action here runs. The base
    /// controller is typed to Stock, which is the entity ValidateEntity receives.
    /// </summary>
    [Authentication]
    public class StockController : DraradorBaseApiController<Stock>
    {
        #region public methods


        [HttpGet]
        [Route("api/stock/GetBSMNonCountedStockTakeVw")]
        public async Task<IHttpActionResult> GetBSMNonCountedStockTakeVw()
        {
            try
            {
                // GetListAll applies no paging or filter, so the response holds the whole view and
                // grows with it.
                var result = await new BSMNonCountedStockTakeVwBLL().GetListAll();
                return Ok(result);

            }
            catch (Exception exception)
            {
                // The full exception, including its stack trace, is logged first because the 400
                // response carries only the message text.
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/{pageSize}/{pageIndex}")]
        public async Task<IHttpActionResult> Get(int pageSize = 50, int pageIndex = 0)
        {
            try
            {
                var totalRows = await DataContext.BSMStockQuantityVw.LongCountAsync(); //Count is invoked to see how many rows are in the table.

                // LINQ to Entities needs an ordering before Skip, so rows are ordered by StockCode
                // to give stable pages. The first row taken is at pageSize * pageIndex: with
                // pageSize 50 and pageIndex 2, 100 rows are skipped and rows 101 to 150 are
                // returned. ToListAsync yields an empty list for a page past the end.
                List<BSMStockQuantityVw> result = await DataContext.BSMStockQuantityVw.OrderBy(s => s.StockCode).Skip(pageSize * pageIndex)
                    .Take(pageSize).ToListAsync();
                if (result == null)
                {
                    return NotFound();
                }
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/GetList")]
        public async Task<IHttpActionResult> GetList(string searchMode, string filterString, int pageNumber,
            int pageSize, string supplierRef)
        {
            try
            {
                // The BLL receives the raw search mode, filter, page values and supplier
                // reference.
                var matchingItems = await new StockBLL().GetStockSearchList(searchMode, filterString, pageNumber, pageSize,
                    supplierRef);

                // The same paging and filter values are packed into StockQueryParams so
                // ToPagedListAsync can build the paged result from the matching items.
                StockQueryParams stockQueryParams = new StockQueryParams()
                {
                    PageSize = pageSize,
                    PageNumber = pageNumber,
                    FilterString = filterString,
                    SupplierRef = supplierRef
                };

                var pagedList = await matchingItems.ToPagedListAsync(stockQueryParams);
                if (matchingItems == null)
                {
                    return NotFound();
                }
                return Ok(pagedList);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        /// <summary>
        /// Runs the same StockBLL search with the same parameters and paging as GetList, so both
        /// routes return the same type of result.
        /// </summary>
        [HttpGet]
        [Route("api/stock/GetCompactList")]
        public async Task<IHttpActionResult> GetCompactList(string searchMode, string filterString, int pageNumber,
            int pageSize, string supplierRef)
        {
            try
            {
                var matchingItems = await new StockBLL().GetStockSearchList(searchMode, filterString, pageNumber, pageSize,
                    supplierRef);

                StockQueryParams stockQueryParams = new StockQueryParams()
                {
                    PageSize = pageSize,
                    PageNumber = pageNumber,
                    FilterString = filterString,
                    SupplierRef = supplierRef
                };

                var pagedList = await matchingItems.ToPagedListAsync(stockQueryParams);
                if (matchingItems == null)
                {
                    return NotFound();
                }
                return Ok(pagedList);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/GetVwListInStock")]
        public async Task<IHttpActionResult> GetVwListInStock()
        {
            try
            {
                // Returns whatever StockBLL.GetVwListInStock produces, without paging.
                var result = await new StockBLL().GetVwListInStock();
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/GetVwListAllStock")]
        public async Task<IHttpActionResult> GetVwListAllStock()
        {
            try
            {
                // Returns whatever StockBLL.GetVwListAllStock produces, without paging.
                var result = await new StockBLL().GetVwListAllStock();
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        /// <summary>
        /// The route is api/stock/Get, but the method is GetVwListActive; clients reach it only
        /// through the route string.
        /// </summary>
        [HttpGet]
        [Route("api/stock/Get")]
        public async Task<IHttpActionResult> GetVwListActive()
        {
            try
            {
                var result = await new StockBLL().GetVwListActive();
                // A null list from the BLL becomes a 404; any other result, including an empty
                // list, is a 200.
                if (result == null)
                {
                    return NotFound();
                }
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/barcode")]
        public async Task<IHttpActionResult> CentralisedScan(string code, ScanInputType inputType)
        {
            try
            {
                GS1StockItem result = await ScanHelper.CentralisedScanAsync(code, inputType);
                // A linear code shorter than 13 characters that matched no stock item is retried
                // once, left-padded with zeros to 13 characters: 12345678 becomes 0000012345678.
                // Longer codes, other input types, and codes that matched on the first scan skip
                // the retry. The second scan's result is returned even if it also has no stock
                // item.
                if (inputType == ScanInputType.Linear && code.Length < 13 && result.StockItem == null)
                {
                    code = code.PadLeft(13, '0');
                    result = await ScanHelper.CentralisedScanAsync(code, inputType);
                }

                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/GetGs1Details")]
        public async Task<IHttpActionResult> GetGS1Details(string barcode)
        {
            try
            {
                // GetGS1Details is called without await, so this action completes synchronously
                // even though its signature is async.
                List<GS1Data> result = ScanHelper.GetGS1Details(barcode);

                if (result == null)
                {
                    return NotFound();
                }
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/GetByID")]
        public async Task<IHttpActionResult> GetByID(long id)
        {
            try
            {
                StockItemDTO result = await new StockBLL().GetByIdAsync(id);
                // Only this lookup turns a null DTO into a 404; most other actions return their
                // BLL result through Ok as is.
                if (result == null)
                {
                    return NotFound();
                }
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/stockcode")]
        public async Task<IHttpActionResult> GetByStockCode(string stockCode)
        {
            try
            {
                // The result goes through Ok without a null check, so an unknown stock code still
                // gets a success status rather than 404.
                StockItemDTO result = await new StockBLL().GetByStockCode(stockCode);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/GetStockByLocationCode")]
        public async Task<IHttpActionResult> GetStockByLocationCode(string locationCode)
        {
            try
            {
                // The location code is passed to the BLL unchanged, and the matching items come
                // back as a list.
                List<StockItemDTO> result = await new StockBLL().GetStockByLocationCode(locationCode);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        /// <summary>
        /// This route has no api/stock prefix and the class declares no route prefix, so the action
        /// is served at isBinCode. IsBinCode is called without await, so it runs synchronously.
        /// </summary>
        [HttpGet]
        [Route("isBinCode")]
        public async Task<IHttpActionResult> GetIsBinCode(string code)
        {
            try
            {
                var result = new StockBLL().IsBinCode(code);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        /// <summary>
        /// This route also lacks the api/stock prefix. Both itemId and warehouseId are required
        /// query values, because the details are looked up for an item within one warehouse.
        /// </summary>
        [HttpGet]
        [Route("itemdetails")]
        public async Task<IHttpActionResult> GetItemDetails(long itemId, long warehouseId)
        {
            try
            {
                StockItemDetailDTO result = await new StockBLL().GetItemDetailsAsync(itemId, warehouseId);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/GetCountedTranAsync")]
        public async Task<IHttpActionResult> GetCountedTranAsync(long stockItemId)
        {
            try
            {
                // Returns the counted transaction that the BLL finds for the given stock item id.
                TransactionDTO result = await new StockBLL().GetCountedTranAsync(stockItemId);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/GetAlreadyCountedAsync")]
        public async Task<IHttpActionResult> GetAlreadyCountedAsync(string batchReference, long stockItemId)
        {
            try
            {
                // Both the batch reference and the stock item id go to the BLL, which decides
                // whether that item was already counted in that batch.
                var result = await new StockBLL().GetAlreadyCountedAsync(batchReference, stockItemId);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpPost]
        [Route("api/stock/PrintStockLabel")]
        public async Task<IHttpActionResult> PrintStockLabel(PrintQueueDTO pq)
        {
            try
            {
                // The print queue DTO is bound from the request body. The DTO the BLL returns is
                // sent back to the caller.
                PrintQueueDTO result = await new StockBLL().PrintStockLabel(pq);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpPost]
        [Route("api/stock/UpdateStockLocation")]
        public async Task<IHttpActionResult> UpdateStockLocation(StockItemDTO stockItem)
        {
            try
            {
                // The stock item DTO comes from the request body, and the BLL's update result is
                // returned as is.
                var result = await new StockBLL().UpdateStockLocation(stockItem);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/IsStockLocValid")]
        public async Task<IHttpActionResult> IsStockLocValid(string location)
        {
            try
            {
                // The location string is checked by the BLL, and its answer is returned without
                // change.
                var result = await new StockBLL().IsStockLocValid(location);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/CheckStockIsFinishedItem")]
        public async Task<IHttpActionResult> CheckStockIsFinishedItem(string stockCode)
        {
            try
            {
                // The BLL decides from the stock code whether the item is a finished item; that
                // answer is the response.
                var result = await new StockBLL().CheckStockIsFinishedItem(stockCode);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/GetBSMStockVwById")]
        public async Task<IHttpActionResult> GetBSMStockVwById(long id)
        {
            try
            {
                // A missing id is not mapped to 404 here; whatever the BLL returns, including
                // null, goes through Ok.
                BSMStockVw result = await new StockBLL().GetBSMStockVwById(id);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/CanIssueStock")]
        public async Task<IHttpActionResult> CanIssueStock(string stockCode, long? projectId, long? costCodeId,
            decimal quantity)
        {
            try
            {
                // projectId and costCodeId are nullable, so callers may leave them out. quantity
                // has no default and must be supplied in the query string.
                var result = await new StockBLL().CanIssueStock(stockCode, projectId, costCodeId, quantity);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/GetBSMStockVwCode")]
        public async Task<IHttpActionResult> GetBSMStockVwCode(string code)
        {
            try
            {
                // Looks up the BSMStockVw view entry for the given code through the BLL.
                var result = await new StockBLL().GetBSMStockVwCode(code);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        [HttpGet]
        [Route("api/stock/GetItemHistory")]
        public async Task<IHttpActionResult> GetItemHistory(string code)
        {
            try
            {
                // The code is passed to the BLL, and the history it builds is returned unchanged.
                var result = await new StockBLL().GetItemHistory(code);
                return Ok(result);
            }
            catch (Exception exception)
            {
                NlogHelper.LoggerAccesor.Error(exception, "API_Stock");
                return BadRequest(exception.Message);
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// The body is empty, so no rules are applied to Stock entities here.
        /// </summary>
        protected override void ValidateEntity(Stock entity)
        {
        }

        #endregion
    }
}
