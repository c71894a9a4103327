/*
 * Reads sales order lines, both as SOPItem entities and as BSMSalesOrderLineVw view rows, through
 * the base class's GetAll, GetVwAll and GetFirstOrDefault. It also runs a raw SQL query for
 * back-ordered lines and sets despatch quantities by matching order lines against the stock view
 * and pick records. StockBLL and BSMPickBLL are created inside using blocks, so each is disposed
 * when its method returns. The raw SQL runs on _dataContext, which is a different context instance
 * from the one passed to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;
using System.Data.Entity;
using System.Data.SqlClient;
using Galvavio.Data.Core.ReportEntities;

namespace Galvavio.Data.Core.BLL
{
    public class SOPItemBLL : GalvavioVwEntityModel<SOPItem, BSMSalesOrderLineVw>
    {

        /// <summary>
        /// Used only by GeBackOrderLinesByStockCode for raw SQL, so entities loaded here are not
        /// tracked by the base context.
        /// </summary>
        GalvavioDataContext _dataContext;
        public SOPItemBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public List<SOPItem> GetListAll()
        {
            // No filter, so every SOPItem row is loaded into memory at once.
            return GetAll().ToList();
        }

        public async Task<List<SOPItem>> GetLinesListAll()
        {
            return await GetAll().ToListAsync();
        }

        public async Task<List<SOPItem>> GetAllLinesByOrderNumber(int orderNumber)
        {
            return await GetAll(x => x.OrderNumber == orderNumber).ToListAsync();
        }

        public List<BSMSalesOrderLineVw> GetVwListAllBySalesOrderID(long ID)
        {
            // Filters on the view row's own ID column, so at most the rows sharing that single ID
            // come back.
            return GetVwAll(x => x.ID == ID).ToList();
        }

        public async Task<List<BSMSalesOrderLineVw>> GetPickableVwListAllByOrderNumber(int orderNumber)
        {
            // Lines whose PickableQuantity is zero or negative are left out.
            return await GetVwAll(x => x.OrderNumber == orderNumber && x.PickableQuantity > 0.0).ToListAsync();
        }

        public async Task<List<BSMSalesOrderLineVw>> GetAllVwListAllByOrderNumber(int orderNumber)
        {
            return await GetVwAll(x => x.OrderNumber == orderNumber).ToListAsync();
        }

        public SOPItem GetById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }

        public SOPItem GetByOrderNumberAndItemNumberAndStockCode(int orderNumber, int itemNumber, string stockCode)
        {
            // Returns null when no line matches all three keys.
            return GetFirstOrDefault(x => x.OrderNumber == orderNumber &&
                                     x.ItemNumber == itemNumber &&
                                     x.StockCode.Equals(stockCode, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Column aliases must match GRNNotificationBackOrderLinesDTO property names so that
        /// SqlQuery can map the rows. Deleted order headers and deleted lines are both excluded.
        /// </summary>
        public async Task<List<GRNNotificationBackOrderLinesDTO>> GeBackOrderLinesByStockCode(string stockCode)
        {
            var sql = new StringBuilder();
            sql.AppendLine("SELECT SO.ID as OrderID, SI.ID as OrderItemID, SO.OrderNumber, SO.AccountRef");
            sql.AppendLine(" , SO.Name\r\n      , SO.OrderDate\r\n            , ItemNumber");
            sql.AppendLine(" , JobNumber\r\n      , ServiceFlag\r\n      , Description");
            sql.AppendLine(", Text\r\n      , StockCode\r\n      , Comment1\r\n      , Comment2\r\n      , UnitOfSale\r\n      , QtyOrder");
            sql.AppendLine(" , QtyAllocated\r\n      , QtyDelivered\r\n      , QtyDespatch\r\n      , QtyLastDespatch\r\n      , DeliveryDate");
            sql.AppendLine(", DueDate\r\n      , SI.CreatedDate\r\n      , SI.ModifiedDate\r\n      , SI.Deleted\r\n      , UnitSellingPrice\r\n      , LineTotal\r\n      , ExtOrderRef");
            // Back-order quantity is ordered minus allocated, despatched and delivered, so
            // QtyOrder 10, QtyAllocated 3, QtyDespatch 2 and QtyDelivered 1 gives 4. If any of
            // these is NULL, the sum is NULL and the WHERE test fails, so the row is dropped.
            sql.AppendLine(", SI.CompanyID\r\n      , QtyOrder - (QtyAllocated + QtyDespatch + QtyDelivered) as QtyBackOrder\r\n  FROM SOPItem SI");
            sql.AppendLine(" INNER JOIN SOPOrder SO on SO.OrderNumber = SI.OrderNumber");
            sql.AppendLine(" Where QtyOrder > (QtyAllocated + QtyDespatch + QtyDelivered) AND SO.Deleted != 1 AND SI.Deleted != 1");
            sql.AppendLine(" AND SI.StockCode = @stockCode");
            var sqlText = sql.ToString();
            // A null stockCode is sent as an empty string rather than DBNull.
            return await _dataContext.Database.SqlQuery<GRNNotificationBackOrderLinesDTO>(sqlText, new SqlParameter("@stockCode", stockCode ?? string.Empty)).ToListAsync();
        }

        public async Task<List<SOPItem>> GetAllLinesByStockCode(string stockCode)
        {
            return await GetAll(x => x.StockCode == stockCode).ToListAsync();
        }

        public async Task<List<SOPItem>> GetByOrderNumber(int orderNumber)
        {
            using (var stockBLL = new StockBLL())
            {
                // Loads the whole stock view so each line can be matched in memory.
                var stockList = await stockBLL.GetVwListAll();

                var items = GetAll(x => x.OrderNumber == orderNumber).ToList();

                items.ForEach(x =>
                {
                    var stock = stockList.FirstOrDefault(s => s.StockCode.Equals(x.StockCode, StringComparison.InvariantCultureIgnoreCase));
                    // Only untracked stock gets its allocation pre-filled. For example, an
                    // allocation of 5 gives QuantiyToDespatch 5 for plain stock. Lot- or
                    // serial-tracked stock, an unknown stock code or a null allocation gives 0.
                    if (stock != null && !stock.LotTracked && !stock.SerialTracked &&
                    x.QtyAllocated.HasValue)
                    {
                        x.QuantiyToDespatch = x.QtyAllocated.Value;
                    }
                    else
                    {
                        x.QuantiyToDespatch = 0;
                    }
                });
                return items;
            }
        }

        public async Task<List<SOPItem>> GetNotPickedByOrderNumber(int orderNumber)
        {
            using (var stockBLL = new StockBLL())
            {
                using (var pickBll = new BSMPickBLL())
                {
                    using (var sdoBLL = new BSMDespatchedSOPOrderBLL())
                    {
                        var stockList = await stockBLL.GetVwListAll();

                        // Pick records for this order that are not yet despatched. Their item
                        // numbers decide which lines are hidden further down.
                        var pickedList = await pickBll.GetNotDespatchedByOrderNumber(orderNumber);
                        var pickedItemNumbers = pickedList.Select(picked => picked.ItemNumber).ToList();

                        // Each line must have an ItemNumber, because the filter below reads
                        // ItemNumber.Value. Lines whose item number already has an undespatched
                        // pick are removed after quantities are set.
                        var items = GetAll(x => x.OrderNumber == orderNumber).ToList();

                        items.ForEach(x =>
                        {
                            var stock = stockList.FirstOrDefault(s => s.StockCode.Equals(x.StockCode, StringComparison.InvariantCultureIgnoreCase));
                            if (stock != null && !stock.LotTracked && !stock.SerialTracked &&
                        x.QtyAllocated.HasValue)
                            {
                                x.QuantiyToDespatch = x.QtyAllocated.Value;
                            }
                            else
                            {
                                x.QuantiyToDespatch = 0;
                            }
                        });
                        //remove items that are already in pickBLL
                        var result = items.Where(x => !pickedItemNumbers.Contains(x.ItemNumber.Value)).ToList();
                        return result;
                    }
                }
            }
        }

        public async Task<List<SOPItem>> GetByOrderNumberWithPickedQuantity(int orderNumber)
        {
            using (var bll = new StockBLL())
            {
                using (var pickBll = new BSMPickBLL())
                {

                    var allStockItems = await bll.GetVwListAll();
                    // Called synchronously and matched in memory against the loaded lines.
                    var pickedList = pickBll.GetVwNotDespatchedListByOrderNumber(orderNumber);

                    var items = GetAll(x => x.OrderNumber == orderNumber).ToList();
                    var saleOrderItemsToReturn = new List<SOPItem>();

                    items.ForEach(x =>
                    {
                        // A pick must match both the stock code (ignoring case) and the item
                        // number. When several picks match, the first one is used.
                        var pickItem = pickedList.FirstOrDefault(p => p.StockCode.Equals(x.StockCode, StringComparison.InvariantCultureIgnoreCase) && p.ItemNumber == x.ItemNumber);
                        if (pickItem != null)
                        {
                            // Both quantities on the returned entity are overwritten with the
                            // picked amount. Lines with no matching pick are not returned at all.
                            x.QuantiyToDespatch = pickItem.QtyPicked;
                            x.QtyAllocated = pickItem.QtyPicked;
                            saleOrderItemsToReturn.Add(x);
                        }
                    });

                    // Drops picks of zero or less, and any null picked quantity, since a null
                    // comparison is false.
                    return saleOrderItemsToReturn.Where(x => x.QtyAllocated > 0).ToList();
                }
            }

        }

        /// <summary>
        /// Synchronous variant that returns every line of the order, not just the picked ones.
        /// </summary>
        public List<SOPItem> GetAllLinesByOrderNumberWithPickedQuantity(int orderNumber)
        {
            using (var bll = new StockBLL())
            {
                using (var pickBll = new BSMPickBLL())
                {

                    var allStockItems = bll.GetVwListAll().Result;
                    var pickedList = pickBll.GetVwNotDespatchedListByOrderNumber(orderNumber);

                    var items = GetAll(x => x.OrderNumber == orderNumber).ToList();
                    var saleOrderItemsToReturn = new List<SOPItem>();

                    items.ForEach(x =>
                    {
                        var pickItem = pickedList.FirstOrDefault(p => p.StockCode.Equals(x.StockCode, StringComparison.InvariantCultureIgnoreCase) && p.ItemNumber == x.ItemNumber);
                        if (pickItem != null)
                        {
                            x.QuantiyToDespatch = pickItem.QtyPicked;
                            x.QtyAllocated = pickItem.QtyPicked;
                            saleOrderItemsToReturn.Add(x);
                        }
                        else
                        {
                            // Lines with no matching pick are still returned, with both quantities
                            // set to 0.
                            x.QuantiyToDespatch = 0;
                            x.QtyAllocated = 0;
                            saleOrderItemsToReturn.Add(x);
                        }
                    });

                    return saleOrderItemsToReturn.ToList();
                }
            }
        }

        public List<SOPItem> GetPendingAllocationsByOrderNumber(int orderNumber)
        {
            using (var bll = new StockBLL())
            {

                // Selects non-zero lines where ordered minus delivered differs from allocated. For
                // example, QtyOrder 10, QtyDelivered 4 and QtyAllocated 5 gives 6, which is not 5,
                // so the line is returned. QtyAllocated 6 would exclude it.
                return GetAll(x => x.OrderNumber == orderNumber
                                && x.QtyOrder != 0
                                && (x.QtyOrder - x.QtyDelivered != x.QtyAllocated)).ToList();
            }
        }
    }
}
