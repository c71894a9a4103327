/*
 * Answers stock questions for the warehouse layer: whether a quantity can be issued, where items
 * sit and in what quantities, which items match a barcode, code or search text, and what is on
 * order. It also writes a few changes: an item's location and print-label transactions. Most reads
 * query the stock view through a data context held by the class, while some go through the
 * inherited GetAll, GetVwAll and GetFirstOrDefault helpers. Several list and search methods first
 * read the first settings row and drop inactive items when HideInactiveStock is set. Barcode
 * lookups and per-bin figures are handed to BarcodeBLL, WarehouseBLL and BinBLL.
 */
using AutoMapper.QueryableExtensions;
using Galvavio.Common;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using Galvavio.Global;
using CoreBase.Data.EF;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Galvavio.Data.Core.BLL
{
    /// <summary>
    /// Entity model for Stock rows paired with the BSMStockVw view, so the inherited helpers can
    /// query either the table or the view.
    /// </summary>
    public class StockBLL : GalvavioVwEntityModel<Stock, BSMStockVw>
    {
        /// <summary>
        /// Context used by every method here that queries or saves directly, rather than going
        /// through the inherited helpers.
        /// </summary>
        private readonly GalvavioDataContext _dataContext;

        /// <summary>
        /// The base class receives its own new context, and a second one comes from
        /// CreateDataContext for the direct queries in this class.
        /// </summary>
        public StockBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }


        /// <summary>
        /// Returns true when free stock covers the quantity, or when free stock plus this project's
        /// and cost code's allocations does. For example, QtyFree 5 and a request for 8 fails the
        /// first test; with allocations of 2 and 3 the total is 10, so it returns true. The
        /// allocation check runs only when both ids are given; an unknown stock code, project or
        /// cost code gives false.
        /// </summary>
        public async Task<bool> CanIssueStock(string stockCode, long? projectId, long? costCodeId, decimal quantity)
        {
            var stock = await _dataContext.BSMStockVw.FirstOrDefaultAsync(x => x.StockCode == stockCode);
            if (stock == null) return await Task.FromResult(false);
            // Quantity is decimal but the view holds doubles, so the comparison converts the
            // request to double.
            if (stock.QtyFree.Value >= (double)quantity) return await Task.FromResult(true);

            if (projectId.HasValue && costCodeId.HasValue)
            {
                var project = await _dataContext.Project.Where(x => x.ID == projectId).FirstOrDefaultAsync();
                if (project == null) return await Task.FromResult(false);
                var costCode = await _dataContext.ProjectCostCode.Where(x => x.ID == costCodeId).FirstOrDefaultAsync();
                if (costCode == null) return await Task.FromResult(false);

                // Allocations are matched by the project and cost code Reference strings, not by
                // ids, so the two lookups above must succeed first.
                var allocations = await _dataContext.BSMPOPAllocations.Where(x => x.StockCode == stockCode && x.ProjectReference == project.Reference && x.CostCodeReference == costCode.Reference).ToListAsync();
                if (allocations == null) return await Task.FromResult(false);

                var value = stock.QtyFree.Value;
                foreach (var item in allocations)
                {
                    // Allocation rows with no Allocated value add nothing to the total.
                    if (item.Allocated.HasValue) value += item.Allocated.Value;
                }
                if (value >= (double)quantity) return await Task.FromResult(true);
            }

            return await Task.FromResult(false);
        }

        /// <summary>
        /// Hands the scanned text to BarcodeBLL's full search and disposes that helper once the
        /// result is back.
        /// </summary>
        public async Task<Stock> GetStockByBarcodeAsync(string scannedText)
        {
            using (var barcodeBll = new BarcodeBLL())
            {
                return await barcodeBll.GetFullSearchAsync(scannedText);
            }
        }

        /// <summary>
        /// Text counts as a bin code when at least one stock row has it as its Location.
        /// </summary>
        public bool IsBinCode(string searchCode)
        {
            return _dataContext.Stock.Count(s => s.Location == searchCode) != 0;
        }

        /// <summary>
        /// Uses the inherited GetAll with a not-deleted filter and materialises the result straight
        /// away.
        /// </summary>
        public List<Stock> GetListAll()
        {
            return GetAll(x => x.Deleted == false).ToList();
        }
        public Task<List<BSMStockVw>> GetVwListActive()
        {
            return _dataContext.BSMStockVw.Where(x => x.Inactive != true).ToListAsync();
        }
        public Task<List<StockTran>> GetItemHistory(string stockCode)
        {
            return _dataContext.StockTran.Where(x => x.StockCode == stockCode).ToListAsync();
        }
        /// <summary>
        /// QtyInStock != 0 keeps rows with negative stock as well as positive. When
        /// HideInactiveStock is set, inactive items are also left out.
        /// </summary>
        public Task<List<BSMStockVw>> GetVwListInStock()
        {
            var setting = _dataContext.BSMSetting.FirstOrDefault();
            if (setting.HideInactiveStock)
            {
                return _dataContext.BSMStockVw.Where(x => !x.Inactive && x.QtyInStock != 0).ToListAsync();
            }
            else
            {
                return _dataContext.BSMStockVw.Where(x => x.QtyInStock != 0).ToListAsync();
            }
        }
        /// <summary>
        /// Same settings-driven inactive filter as above, with no quantity condition.
        /// </summary>
        public Task<List<BSMStockVw>> GetVwListAllStock()
        {
            var setting = _dataContext.BSMSetting.FirstOrDefault();
            if (setting.HideInactiveStock)
            {
                return _dataContext.BSMStockVw.Where(x => !x.Inactive).ToListAsync();
            }
            else
            {
                return _dataContext.BSMStockVw.ToListAsync();
            }
        }

        public List<Stock> GetListActive()
        {
            return GetAll(x => x.Deleted == false && x.Inactive != true).ToList();
        }

        /// <summary>
        /// Same as GetVwListAllStock, but it queries through the inherited GetVwAll helper instead
        /// of the class's own context.
        /// </summary>
        public Task<List<BSMStockVw>> GetVwListAll()
        {
            var setting = _dataContext.BSMSetting.FirstOrDefault();
            if (setting.HideInactiveStock)
            {
                return GetVwAll(x => !x.Inactive).ToListAsync();
            }
            else
            {
                return GetVwAll().ToListAsync();
            }
        }
        public async Task<List<StockCategory>> GetStockCategories()
        {
            return await _dataContext.StockCategory.Where(x => !string.IsNullOrEmpty(x.Name) && x.Deleted == false).ToListAsync();
        }

        /// <summary>
        /// Leaves out inactive items whatever the HideInactiveStock setting says.
        /// </summary>
        public async Task<List<BSMStockVw>> GetVwActiveStock()
        {
            return await GetVwAll(x => !x.Inactive).ToListAsync();
        }

        /// <summary>
        /// Only active items whose WebPublish flag equals 1.
        /// </summary>
        public async Task<List<BSMStockVw>> GetWebActiveStock()
        {
            return await GetVwAll(x => !x.Inactive && x.WebPublish == 1).ToListAsync();
        }

        /// <summary>
        /// Items at one location, ordered by stock code and projected to DTOs with the shared
        /// mapper configuration. Any exception is swallowed and an empty list is returned.
        /// </summary>
        public async Task<List<StockItemDTO>> GetStockByLocationCode(string locationCode)
        {
            var items = new List<StockItemDTO>();
            try
            {
                var setting = _dataContext.BSMSetting.FirstOrDefault();
                if (setting.HideInactiveStock)
                {
                    items = await _dataContext.BSMStockVw.Where(x => !x.Inactive && x.Location == locationCode).
                    OrderBy(s => s.StockCode).
                    ProjectTo<StockItemDTO>(Mapper.ConfigurationProvider).ToListAsync();
                }
                else
                {
                    items = await _dataContext.BSMStockVw.Where(x => x.Location == locationCode).
                        OrderBy(s => s.StockCode).
                        ProjectTo<StockItemDTO>(Mapper.ConfigurationProvider).ToListAsync();
                }
            }
            catch (Exception)
            {
            }
            return items;
        }
        /// <summary>
        /// Splits each bin's stock and allocation between the given warehouse and all others. For
        /// example, bins in the warehouse holding 4 and 6 and one elsewhere holding 3 give
        /// StockLevel 10 and OtherStockLevel 3. Bins are loaded by stock item id through BinBLL.
        /// </summary>
        public async Task<StockItemDetailDTO> GetItemDetailsAsync(long itemId, long warehouseId)
        {
            var stockItemDetail = new StockItemDetailDTO();

            var _warehouseBll = new WarehouseBLL();
            var _binBll = new BinBLL();

            stockItemDetail.WarehouseName = await _warehouseBll.GetNameFromIdAsync(warehouseId); //current warehouse details
            var binItems = await _binBll.GetBinItemsFromStockItemIdAsync(itemId);

            foreach (var binItem in binItems)
            {
                if (binItem.WarehouseId == warehouseId)
                {
                    stockItemDetail.StockLevel += binItem.BinQtyInStock;
                    stockItemDetail.Allocated += binItem.Allocated;

                    // OnOrder is assigned, not added, so it holds the value from the last bin that
                    // matched the warehouse, and it stays zero when none match.
                    stockItemDetail.OnOrder = System.Convert.ToDecimal(await GetStockItemOnOrderQtyAsync(itemId, binItem.WarehouseId));
                }
                else
                {
                    stockItemDetail.OtherStockLevel += binItem.BinQtyInStock;
                    stockItemDetail.OtherAllocated += binItem.Allocated;
                }

            }

            return stockItemDetail;
        }
        /// <summary>
        /// Sums the outstanding quantity of each open purchase-order line for the item, treating a
        /// missing count or delivered figure as 0. For example, a line of 10 with 4 delivered adds
        /// 6. The result is a double, and the caller converts it to decimal.
        /// </summary>
        public Task<double> GetStockItemOnOrderQtyAsync(long itemId, long warehouseId)
        {
            return _dataContext.BSMOutstandingPODetailsVw.Where(x => x.StockID == itemId).SumAsync(x => (x.LineCount ?? 0) - (x.QtyDelivered ?? 0));
        }

        /// <summary>
        /// Builds a one-map mapper on each call. If no row matches it returns null; if the query
        /// throws it returns an empty DTO instead.
        /// </summary>
        public async Task<StockItemDTO> GetByStockCode(string stockCode)
        {
            var item = new StockItemDTO();
            var mapper = new AutoMapper.Mapper(new AutoMapper.MapperConfiguration((cfg) =>
            {
                cfg.CreateMap<BSMStockVw, StockItemDTO>();
            }));
            try
            {
                // The code filter runs after projection, so it works on the DTO's StockCode field.
                item = await _dataContext.BSMStockVw.ProjectTo<StockItemDTO>(mapper.ConfigurationProvider).Where(x => x.StockCode == stockCode).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
            }
            return item;
        }
        public Task<BSMStockVw> GetBSMStockVwCode(string code)
        {
            return _dataContext.BSMStockVw.Where(x => x.StockCode == code).FirstOrDefaultAsync();
        }
        public Task<BSMStockVw> GetBSMStockVwById(long id)
        {
            return _dataContext.BSMStockVw.Where(x => x.ID == id).FirstOrDefaultAsync();
        }

        /// <summary>
        /// An item counts as a finished item when at least one bill of materials names its code as
        /// the finished good.
        /// </summary>
        public async Task<bool> CheckStockIsFinishedItem(string stockCode)
        {
            bool result = false;
            var billOfMaterials = await _dataContext.BillOfMaterials.Where(x => x.FinishedGoodCode == stockCode).ToListAsync();
            if (billOfMaterials != null && billOfMaterials.Count > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Looks for an open count of this item in the batch, meaning one not deleted, without
        /// error and not yet posted. It returns 0 when there is none, or that transaction's
        /// Quantity, which may itself be null.
        /// </summary>
        public async Task<decimal?> GetAlreadyCountedAsync(string batchReference, long stockItemId)
        {
            var transaction = await _dataContext.BSMTransaction.Where(x => x.BatchReference == batchReference && x.StockID == stockItemId && x.Deleted == false && x.HasError == false && x.Posted == false).FirstOrDefaultAsync();
            return transaction == null ? Convert.ToDecimal(0) : transaction.Quantity;
        }

        /// <summary>
        /// Returns the first open stock-take transaction for the item, with no batch restriction,
        /// or null if there is none.
        /// </summary>
        public async Task<TransactionDTO> GetCountedTranAsync(long stockItemId)
        {
            var mapper = new AutoMapper.Mapper(new AutoMapper.MapperConfiguration((cfg) =>
            {
                cfg.CreateMap<BSMTransaction, TransactionDTO>();
            }));
            // Stock-take transactions are the counts this reads; the filter runs after projection,
            // so it is applied to the DTO fields.
            return await _dataContext.BSMTransaction.ProjectTo<TransactionDTO>(mapper.ConfigurationProvider).Where(x => x.TranTypeID == (long)TranType.StockTake && x.StockID == stockItemId && x.Deleted == false && x.HasError == false && x.Posted == false).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Same projection and failure handling as GetByStockCode, matched by id instead of code.
        /// </summary>
        public async Task<StockItemDTO> GetByIdAsync(long id)
        {
            var item = new StockItemDTO();
            var mapper = new AutoMapper.Mapper(new AutoMapper.MapperConfiguration((cfg) =>
            {
                cfg.CreateMap<BSMStockVw, StockItemDTO>();
            }));
            try
            {
                item = await _dataContext.BSMStockVw.ProjectTo<StockItemDTO>(mapper.ConfigurationProvider).Where(x => x.ID == id).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
            }
            return item;
        }

        /// <summary>
        /// The live stock rows on the customer's regular stock.
        /// </summary>
        public List<Stock> GetRegularListAllByCustomerID(long customerID)
        {
            // The subquery is not enumerated here, so the Contains below becomes part of the
            // single query that GetAll builds.
            var regular = EntityDataContext.Set<BSMRegularStockVw>().Where(x => x.CustomerID == customerID).Select(x => x.StockID);
            return GetAll(x => !x.Deleted && regular.Contains(x.ID)).ToList();
        }

        /// <summary>
        /// Synchronous lookup through the inherited helper, returning null when no row has the id.
        /// </summary>
        public Stock GetById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }

        public async Task<Stock> GetStockByIdAsync(long id)
        {
            return await GetAll(x => x.ID == id).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Checks the barcode table first and returns the linked stock item. It falls back to the
        /// Sage barcode field on stock rows only when no barcode row exists and the UseSageBarcodes
        /// setting is on. A barcode row with no StockID gives null, without the fallback.
        /// </summary>
        public async Task<Stock> GetByBarcode(string scannedBarcode)
        {
            var barcodeBll = new BarcodeBLL();
            var barcode = await barcodeBll.GetByBarcode(scannedBarcode);
            if (barcode != null)
            {
                if (barcode.StockID != null)
                {
                    return GetById(barcode.StockID.Value);
                }
            }

            if (barcode == null)
            {
                var setBll = new BSMSettingBLL();
                var setting = setBll.Get();
                if (setting != null && setting.UseSageBarcodes)
                {
                    // The fallback matches the scanned text exactly against the Barcode column of
                    // the stock table.
                    return _dataContext.Stock.FirstOrDefault(x => x.Barcode == scannedBarcode);
                }
            }

            return null;
        }

        /// <summary>
        /// Builds and returns a query that has not been run yet, ordered by stock code, so the
        /// caller decides when to page and enumerate it. A searchMode of "StockCode" filters on
        /// code; any other mode filters on description. Blank filter text or supplier text adds no
        /// filter, and an exception while building gives null.
        /// </summary>
        public async Task<IQueryable<StockItemCompactDTO>> GetCompactStockSearchList(string searchMode, string filterString, int pageNumber, int pageSize, string supplierRef)
        {
            try
            {
                IQueryable<StockItemCompactDTO> results;
                var setting = _dataContext.BSMSetting.FirstOrDefault();
                if (setting.HideInactiveStock)
                {
                    results = _dataContext.BSMStockVw.Where(x => !x.Inactive).OrderBy(s => s.StockCode).
                    ProjectTo<StockItemCompactDTO>(Mapper.ConfigurationProvider);
                }
                else
                {
                    results = _dataContext.BSMStockVw.OrderBy(s => s.StockCode).
                    ProjectTo<StockItemCompactDTO>(Mapper.ConfigurationProvider);
                }
                if (!string.IsNullOrWhiteSpace(filterString))
                {
                    if (searchMode == "StockCode")
                    {
                        // Filters added after ProjectTo apply to DTO fields and are translated as
                        // part of the same query.
                        results = results.Where(s => s.StockCode.Contains(filterString));
                    }
                    else
                    {
                        results = results.Where(s => s.Description.Contains(filterString));
                    }
                }
                if (!string.IsNullOrWhiteSpace(supplierRef))
                {
                    results = results.Where(s => s.SupplierRef.Contains(supplierRef));
                }
                return await Task.FromResult(results);
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Same as the compact search, but it projects to the full StockItemDTO.
        /// </summary>
        public async Task<IQueryable<StockItemDTO>> GetStockSearchList(string searchMode, string filterString, int pageNumber, int pageSize, string supplierRef)
        {
            try
            {
                IQueryable<StockItemDTO> results;
                var setting = _dataContext.BSMSetting.FirstOrDefault();
                if (setting.HideInactiveStock)
                {
                    results = _dataContext.BSMStockVw.Where(x => !x.Inactive).
                        OrderBy(s => s.StockCode).
                        ProjectTo<StockItemDTO>(Mapper.ConfigurationProvider);
                }
                else
                {
                    results = _dataContext.BSMStockVw.OrderBy(s => s.StockCode).
                    ProjectTo<StockItemDTO>(Mapper.ConfigurationProvider);
                }
                if (!string.IsNullOrWhiteSpace(filterString))
                {
                    if (searchMode == "StockCode")
                    {
                        results = results.Where(s => s.StockCode.Contains(filterString));
                    }
                    else
                    {
                        results = results.Where(s => s.Description.Contains(filterString));
                    }
                }
                if (!string.IsNullOrWhiteSpace(supplierRef))
                {
                    results = results.Where(s => s.SupplierRef.Contains(supplierRef));
                }
                return await Task.FromResult(results);
                
            }
            catch (Exception)
            {
                return null;
            }

        }
        /// <summary>
        /// Changes only the Location of the matching stock row and saves it. It returns the DTO
        /// that was passed in, not a reloaded copy, or null when the id is unknown.
        /// </summary>
        public async Task<StockItemDTO> UpdateStockLocation(StockItemDTO stockItem)
        {
            var stock = _dataContext.Stock.Where(x => x.ID == stockItem.ID).FirstOrDefault();
            if (stock != null)
            {
                stock.Location = stockItem.Location;
                await _dataContext.SaveChangesAsync();
                return stockItem;
            }
            return null;
        }

        /// <summary>
        /// Records a confirmed PrintBarcode transaction for the label's quantity and user, with a
        /// new GUID as its batch reference. It returns the label only when the save writes at least
        /// one row; a null label or unknown stock item adds nothing.
        /// </summary>
        public async Task<PrintQueueDTO> PrintStockLabel(PrintQueueDTO label)
        {
            if (label != null)
            {
                var item = _dataContext.Stock.Where(x => x.ID == label.StockID).FirstOrDefault();
                if (item != null)
                {
                    var barcode = _dataContext.Barcode.Where(x => x.StockID == label.StockID).FirstOrDefault();
                    if (barcode != null)
                    {
                        BSMTransaction tran = new BSMTransaction
                        {
                            TranTypeID = (long)TransactionTypeEnums.TransactionTypes.PrintBarcode,
                            StockID = item.ID,
                            Quantity = label.Quantity,
                            BatchReference = Guid.NewGuid().ToString(),
                            TranDate = DateTime.Now,
                            CreatedDate = DateTime.Now,
                            UserID = label.UserID,
                            Confirmed = true
                        };
                        _dataContext.BSMTransaction.Add(tran);
                    }
                    else
                    {
                        BSMTransaction tran = new BSMTransaction
                        {
                            TranTypeID = (long)TransactionTypeEnums.TransactionTypes.PrintBarcode,
                            StockID = item.ID,
                            Quantity = label.Quantity,
                            BatchReference = Guid.NewGuid().ToString(),
                            TranDate = DateTime.Now,
                            CreatedDate = DateTime.Now,
                            UserID = label.UserID,
                            Confirmed = true
                        };
                        _dataContext.BSMTransaction.Add(tran);
                    }
                }
            }

            // The save runs even when nothing was added, so the result depends on whatever changes
            // this context is tracking.
            return await _dataContext.SaveChangesAsync() > 0 ? label : null;
        }

        //Stock Management
        public async Task<bool> IsStockLocValid(string location)
        {

            if (await _dataContext.Barcode.Where(x=>x.Barcode1 == location && x.Deleted == false).FirstOrDefaultAsync() == null)
            {
                if (await _dataContext.Stock.Where(x => x.StockCode == location).FirstOrDefaultAsync() == null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches the stock code without regard to case, using the invariant culture.
        /// </summary>
        public BSMStockVw GetVwByCode(string stockCode)
        {
            return GetVwFirstOrDefault(x => x.StockCode.Equals(stockCode, StringComparison.InvariantCultureIgnoreCase));
        }

        public BSMStockVw GetVwById(long id)
        {
            return GetVwFirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// Items whose SupplierRef equals the account reference exactly. Any exception leaves the
        /// result as an empty list.
        /// </summary>
        public async Task<List<BSMStockVw>> GetStockItemsBySupplier(string accountRef)
        {
            var items = new List<BSMStockVw>();
            try
            {
                items = await _dataContext.BSMStockVw.Where(x => x.SupplierRef == accountRef).ToListAsync();
            }
            catch (Exception)
            {
            }
            return items;
        }

        /// <summary>
        /// The items on the regular stock of the customer with this account reference.
        /// </summary>
        public async Task<List<BSMStockVw>> GetStockItemsByCustomer(string accountRef)
        {
            var items = new List<BSMStockVw>();
            try
            {
                // The nested Any calls become a correlated subquery: an item is kept when a
                // regular-stock row links it to a customer with this account reference. A query
                // failure returns an empty list.
                items = await _dataContext.BSMStockVw.Where(x => _dataContext.BSMRegularStockVw.Any(r => r.StockID == x.ID && _dataContext.Customer.Any(c => c.ID == r.CustomerID && c.AccountRef == accountRef))).ToListAsync();
            }
            catch (Exception)
            {
            }
            return items;
        }

    }
}
