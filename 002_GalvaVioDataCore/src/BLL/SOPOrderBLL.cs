/*
 * Reads sales orders, order lines, pick records and stock allocations, and shapes them into
 * entities or DTOs for callers. Lookups by ID go through the inherited GetAll, while most other
 * queries run against _dataContext through LINQ-to-Entities, AutoMapper ProjectTo or raw SQL.
 * Several methods accept either an order ID or an order number and match both columns. Allocation
 * methods first resolve a stock item and return an empty list when it is missing. Some methods
 * catch every exception and return null.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    /// <summary>
    /// Inherits generic entity access for SOPOrder from GalvavioEntityModel and adds order, pick,
    /// despatch and allocation queries.
    /// </summary>
    public class SOPOrderBLL : GalvavioEntityModel<SOPOrder>
    {
        /// <summary>
        /// Context used by every query here except those built on the inherited GetAll.
        /// </summary>
        private GalvavioDataContext _dataContext;

        /// <summary>
        /// The base class gets a context built with new, while _dataContext comes from
        /// CreateDataContext, so inherited queries and local queries use different context
        /// references.
        /// </summary>
        public SOPOrderBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// Materialises every SOPOrder that the inherited GetAll returns, with no filtering.
        /// </summary>
        public async Task<List<SOPOrder>> GetListAll()
        {
            return await GetAll().ToListAsync();
        }

        /// <summary>
        /// Loads every order and every line, then links lines to orders in memory by OrderNumber.
        /// The work grows with orders times lines.
        /// </summary>
        public async Task<List<zSalesOrderDTO>> GetAllOrders()
        {
            // This mapper is built on each call and covers only zSOPOrder to zSalesOrderDTO, so it
            // does not depend on the static Mapper configuration.
            var zOrdersmapper = new Mapper(new MapperConfiguration(cfg => {
                cfg.CreateMap<zSOPOrder, zSalesOrderDTO>();
            }));

            List<zSalesOrderDTO> zOrders = await _dataContext.zSOPOrder.ProjectTo<zSalesOrderDTO>(zOrdersmapper.ConfigurationProvider).ToListAsync();

            var zOrderslinemapper = new Mapper(new MapperConfiguration(cfg => {
                cfg.CreateMap<zSOPItem, zSalesOrderLineDTO>();
            }));

            // Fetches all lines in one query rather than one query per order.
            List<zSalesOrderLineDTO> zOrderLines = await _dataContext.zSOPItem.ProjectTo<zSalesOrderLineDTO>(zOrderslinemapper.ConfigurationProvider).ToListAsync();

            // Copies each projected order field by field and fills OrderLines with the lines whose
            // OrderNumber matches. For example, order 100 receives every line with OrderNumber
            // 100, and an order with no lines gets an empty list.
            return zOrders.Select(x => new zSalesOrderDTO
            {
                OrderNumber = x.OrderNumber,
                ID = x.ID,
                AccountRef = x.AccountRef,
                Address1 = x.Address1,
                Address2 = x.Address2,
                Address3 = x.Address3,
                Address4 = x.Address4,
                Address5 = x.Address5,
                AllocatedStatus = x.AllocatedStatus,
                AllocatedStatusCode = x.AllocatedStatusCode,
                CAddress1 = x.CAddress1,
                CAddress2 = x.CAddress2,
                CAddress3 = x.CAddress3,
                CAddress4 = x.CAddress4,
                CAddress5 = x.CAddress5,
                CarriageDeptName = x.CarriageDeptName,
                CarriageDeptNumber = x.CarriageDeptNumber,
                CarriageGross = x.CarriageGross,
                CarriageNet = x.CarriageNet,
                CarriageTax = x.CarriageTax,
                CarriageNominalCode = x.CarriageNominalCode,
                CarriageTaxCode = x.CarriageTaxCode,
                CompanyID = x.CompanyID,
                Consignment = x.Consignment,
                ContactName = x.ContactName,
                CourierName = x.CourierName,
                CourierNumber = x.CourierNumber,
                CreatedDate = x.CreatedDate,
                Currency = x.Currency,
                CurrencyType = x.CurrencyType,
                CustomerDiscountRate = x.CustomerDiscountRate,
                CustomerOrderNumber = x.CustomerOrderNumber,
                CustomerTelephone = x.CustomerTelephone,
                DeleteRecord = x.DeleteRecord,
                DeliveryAddress1 = x.DeliveryAddress1,
                DeliveryAddress2 = x.DeliveryAddress2,
                DeliveryAddress3 = x.DeliveryAddress3,
                DeliveryAddress4 = x.DeliveryAddress4,
                DeliveryAddress5 = x.DeliveryAddress5,
                DeliveryName = x.DeliveryName,
                DespatchDate = x.DespatchDate,
                DespatchStatus = x.DespatchStatus,
                DespatchStatusCode = x.DespatchStatusCode,
                DunsNumber = x.DunsNumber,
                InvoiceGross = x.InvoiceGross,
                InvoiceNet = x.InvoiceNet,
                InvoiceNumber = x.InvoiceNumber,
                InvoiceNumberNumeric = x.InvoiceNumberNumeric,
                InvoiceTax = x.InvoiceTax,
                ItemsGross = x.ItemsGross,
                ItemsTax = x.ItemsTax,
                ItemsNet = x.ItemsNet,
                ModifiedDate = x.ModifiedDate,
                Name = x.Name,
                Notes1 = x.Notes1,
                Notes2 = x.Notes2,
                Notes3 = x.Notes3,
                OrderDate = x.OrderDate,
                OrderOrQuote = x.OrderOrQuote,
                OrderTypeCode = x.OrderTypeCode,
                Printed = x.Printed,
                PrintedCode = x.PrintedCode,
                ProjectID = x.ProjectID,
                TakenBy = x.TakenBy,
                VatRegNumber = x.VatRegNumber,
                OrderLines = zOrderLines.Where(b => b.OrderNumber == x.OrderNumber).ToList()
            }).ToList();
        }

        /// <summary>
        /// Asynchronously gets the specific SOPOrder by ID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>An SOPOrder record</returns>
        public async Task<SOPOrder> GetById(long id)
        {
            // Uses the base GetAll predicate with no Deleted check and returns null when no row
            // matches.
            return await GetAll(x => x.ID == id).FirstOrDefaultAsync();
        }

        public async Task<SalesOrderDTO> GetDTOByID(long id)
        {
            // Unlike GetById, this query skips orders flagged Deleted. It projects through the
            // static Mapper configuration and returns null if nothing matches.
            return await _dataContext.SOPOrder.Where(x => x.ID == id && !x.Deleted).ProjectTo<SalesOrderDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();

        }


        /// <summary>
        /// Asynchronously gets the order by order number.
        /// </summary>
        /// <param name="orderNumber"></param>
        /// <returns>An order record where the order number matches a query.</returns>
        public async Task<SOPOrder> GetByOrderNumber(int orderNumber)
        {
            // If several orders share the number, FirstOrDefault takes one with no ordering
            // applied.
            return await GetAll(x => x.OrderNumber == orderNumber).FirstOrDefaultAsync();
        }

        public IQueryable<BSMOpenSalesOrdersVw>  GetOpenSalesOrders()
        {
            // Keeps only orders that still have lines and sorts them oldest first by OrderDate.
            // The query is returned unexecuted so callers can compose it further.
            return _dataContext.BSMOpenSalesOrdersVw.Where(s => s.NoOfLines > 0).OrderBy(o => o.OrderDate).AsQueryable();
          
        }

        public IQueryable<BSMOpenPickableSalesOrdersVw> GetPickableOrdersList()
        {
            // Keeps only orders with at least one line available to pick, oldest order date first.
            return _dataContext.BSMOpenPickableSalesOrdersVw.Where(s => s.NoOfLinesForPick > 0).OrderBy(o => o.OrderDate).AsQueryable();
        }

        public IQueryable<BSMSaleOrdersForPickVw> GetDespatchableOrdersList()
        {
            // Reads the orders-for-pick view but filters on LinesToDespatch, oldest order date
            // first.
            return _dataContext.BSMSaleOrdersForPickVw.Where(s => s.LinesToDespatch > 0).OrderBy(o => o.OrderDate).AsQueryable();
        }

        public IQueryable<BSMSaleOrdersForDespatchVw> GetSalesOrderReadyForDespatch()
        {
            // Keeps only orders with lines waiting to despatch, oldest order date first.
            return _dataContext.BSMSaleOrdersForDespatchVw.Where(s => s.LinesToDespatch > 0).OrderBy(o => o.OrderDate).AsQueryable();
        }

        public async Task<BSMSaleOrdersForDespatchVw> GetSalesOrderReadyForDespatchById(long soId)
        {
            // The id can match either the row ID or the OrderNumber. For example, 500 finds a row
            // whose ID is 500 or whose OrderNumber is 500, and if both exist one of them is
            // returned with no ordering.
            return await _dataContext.BSMSaleOrdersForDespatchVw.Where(s => s.LinesToDespatch > 0 && (s.ID == soId || s.OrderNumber == soId)).FirstOrDefaultAsync();
        }

        public IQueryable<BSMOpenSalesOrdersVw> GetOpenSalesOrderById(long id)
        {
            // Matches on ID or OrderNumber like the despatch lookup, but returns a query that may
            // hold more than one row.
            return _dataContext.BSMOpenSalesOrdersVw.Where(o => (o.ID == id || o.OrderNumber == id) && o.NoOfLines > 0).AsQueryable();
        }

        /// <summary>
        /// Combines three allocation sources for one stock item: sales order lines,
        /// project-allocated purchase order lines and manual stock allocations. Each row carries a
        /// Type label naming its source.
        /// </summary>
        public async Task<List<AllocationDTO>> GetAllocationLinesByItemId(long itemId)
        {

            // Stays empty, and is returned that way, when the stock item does not exist.
            List<AllocationDTO> qry = new List<AllocationDTO>();

            //Get Stock Record
            var stockItem = await _dataContext.Stock.Where(x => x.ID == itemId).FirstOrDefaultAsync();

            //Get Sales Orders Where Allocated
            if (stockItem != null)
            {
                // Sales lines are matched on StockID, whereas the purchase and manual sources
                // below are matched on the stock record's StockCode.
                qry.AddRange(await _dataContext.BSMSalesOrderLineVw.Where(x => x.StockID == itemId && x.QtyAllocated != 0)
                    .Select(sol => new AllocationDTO
                    {
                        Type = "Sales Order",
                        Reference = sol.AccountRef,
                        OrderDate = sol.OrderDate,
                        CostCode = string.Empty,
                        OrderNumber = sol.OrderNumber,
                        QtyAllocated = sol.QtyAllocated
                    }).ToListAsync());

                //Get Purchase Orders Where Allocated
                qry.AddRange(await _dataContext.POPItem.Where(x => x.StockCode == stockItem.StockCode && x.QtyAllocatedToProject != 0 && x.Deleted == false)
                    .Select(poItem => new AllocationDTO
                    {
                        Type = "Purchase Order",
                        Reference = poItem.ProjectReference,
                        OrderDate = poItem.CreatedDate,
                        CostCode = poItem.CostCodeReference,
                        OrderNumber = poItem.OrderNumber.Value,
                        QtyAllocated = poItem.QtyAllocatedToProject
                    }).ToListAsync());

                //Get Manual Allocations
                StringBuilder sb = new StringBuilder();
                // Manual allocations have no order, so the query returns a constant 0 as
                // OrderNumber. The LEFT JOINs keep allocations that have no project or cost code,
                // leaving Reference and CostCode null.
                sb.AppendLine($"SELECT 'Stock Allocation' as [Type],0 AS OrderNumber, P.Reference,PC.Reference as CostCode, STA.Date as OrderDate, " +
                    $"STA.QtyAllocated " +
                    $"FROM StockAllocation STA " +
                    $"LEFT JOIN Project P on P.ProjectID = STA.ProjectID " +
                    $"LEFT JOIN ProjectCostCode PC on PC.CostCode = STA.CostCodeID Where STA.StockCode = @StockCode");

                // Column aliases in this SQL must match AllocationDTO property names so SqlQuery
                // can map the rows.
                string SQL = sb.ToString();

                // The stock code is passed as a parameter, and a null code is sent as DBNull.
                List<AllocationDTO> result = await _dataContext.Database.SqlQuery<AllocationDTO>(SQL, new object[] { new SqlParameter("@StockCode", (object)stockItem.StockCode ?? DBNull.Value) }).ToListAsync();

                if (result != null)
                {
                    // Zero allocations are dropped in memory here, whereas the other two sources
                    // filter zeros in the database query.
                    qry.AddRange(result.Where(x => x.QtyAllocated != 0));
                }
            }

            return qry;
        }

        /// <summary>
        /// Reports the outstanding back-order quantity per sales line for a stock item, or an empty
        /// list when the item is not found.
        /// </summary>
        public async Task<List<AllocationDTO>> GetBackOrderLinesByItemId(long itemId)
        {

            List<AllocationDTO> qry = new List<AllocationDTO>();

            //Get Stock Record
            var stockItem = await _dataContext.Stock.Where(x => x.ID == itemId).FirstOrDefaultAsync();

            // A line counts as back-ordered when it has an ordered quantity and ordered minus
            // delivered differs from allocated.
            if (stockItem != null)
            {
                //Get Sales Orders Where Back Order
                qry.AddRange(await _dataContext.BSMSalesOrderLineVw.Where(x => x.StockID == itemId && x.QtyOrder != 0 && x.QtyOrder - x.QtyDelivered != x.QtyAllocated)
                .Select(sol => new AllocationDTO
                {
                    Type = "Sales Order",
                    Reference = sol.AccountRef,
                    OrderDate = sol.OrderDate,
                    CostCode = string.Empty,
                    OrderNumber = sol.OrderNumber,
                    QtyAllocated = (sol.QtyOrder - sol.QtyDelivered - sol.QtyAllocated)
                }).ToListAsync());
            }

            // The figure is placed in QtyAllocated and is QtyOrder minus QtyDelivered minus
            // QtyAllocated. For example, 10 ordered, 3 delivered and 4 allocated gives 3.
            // Over-allocation can produce a negative value, because the filter tests inequality
            // rather than greater-than.
            return qry;
        }

        /// <summary>
        /// Async task to get the sales order lines by the order number.
        /// </summary>
        /// <param name="orderNumber"></param>
        /// <returns>A list of all the sales order lines associated with the order number.</returns>
        public async Task<List<SOPickLineItemDTO>> GetPickedSalesOrderLinesByOrderNumber(int orderNumber)
        {
            // Inner join on order number, stock code and item number, so only lines with a pick
            // that is neither deleted nor despatched appear, one row for each matching pick. The
            // pick side casts ItemNumber to short? and names it explicitly so both anonymous keys
            // have the same shape. ID carries the pick ID, while QtyPick 0 and IsConfirmedPick
            // false are starting values for the caller.
            return await _dataContext.BSMSalesOrderLineVw.Where(x => x.OrderNumber == orderNumber).Join(_dataContext.BSMPick.Where(x => x.Deleted == false && x.Despatched == false),
            sol => new { sol.OrderNumber, sol.StockCode, sol.ItemNumber },
            pi => new { pi.OrderNumber, pi.StockCode, ItemNumber = (short?)pi.ItemNumber },
            (sol, pi) => new SOPickLineItemDTO
            {
                ID = pi.ID, //Pick ID!
                OrderID = sol.ID,
                LineItemID = sol.SOPItemID,
                StockID = sol.StockID,
                OrderNumber = sol.OrderNumber,
                AccountRef = sol.AccountRef,
                Description = sol.DESCRIPTION,
                StockCode = sol.StockCode,
                Location = sol.Location,
                QtyOnOrder = sol.QtyOrder.Value,
                QtyAllocated = sol.QtyAllocated.Value,
                QtyDelivered = sol.QtyDelivered.Value,
                QtyDespatch = sol.QtyDespatch.Value,
                QtyUnAllocated = sol.UnAllocatedQuantity.Value,
                QtyUnDespatch = sol.UnDispatchedQuantity.Value,
                QtyPicked = pi.QtyPicked,
                ItemNumber = sol.ItemNumber.Value,
                SalesOrderQtyOrdered = sol.SalesOrderQtyOrdered.Value,
                QtyPick = 0,
                DespatchPendingQty = sol.DespatchPendingQty,
                StockQtyInStock = sol.StockQtyInStock.Value,
                StockQtyAllocated = sol.StockQtyAllocated.Value,
                FreeStock = sol.FreeStock.Value,
                ExtOrderRef = sol.ExtOrderRef,
                UnitSellingPrice = sol.UnitSellingPrice,
                LineTotal = sol.LineTotal,
                IsConfirmedPick = false
            }).ToListAsync();
        }

        #region SOP Figure Query Methods
        
        /// <summary>
        /// Determines whether a sales order is ready to be picked by the ID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>A boolean indicating if a sales order can be picked.</returns>
        public async Task<bool> IsSalesOrderReadyForPickById(long id)
        {
            // Tests only for the ID in the open-orders view. Unlike GetOpenSalesOrders, it does
            // not require NoOfLines above 0.
            return await _dataContext.BSMOpenSalesOrdersVw.Where(o => o.ID == id).CountAsync() > 0;
        }

        /// <summary>
        /// Returns the raw SQL query object without awaiting it, so the SQL runs when the caller
        /// enumerates the result.
        /// </summary>
        public async Task<IEnumerable<SalesOrderItemSummary>> GetItems(int orderNumber)
        {
            // SQL query...
            StringBuilder SQLQuery = new StringBuilder();
            SQLQuery.AppendLine("SELECT S.ID, I.STOCK_CODE AS StockCode, I.DESCRIPTION AS Description, S.LOCATION AS Location, I.QTY_ORDER AS Quantity");
            SQLQuery.AppendLine("FROM [dbo].[SOP_ITEM] I");
            // The LEFT JOIN keeps order items whose stock code has no STOCK row, and those rows
            // get null ID and Location.
            SQLQuery.AppendLine("    LEFT JOIN [dbo].[STOCK] S ON I.STOCK_CODE = S.STOCK_CODE");
            SQLQuery.AppendLine("WHERE I.ORDER_NUMBER = @OrderNumber");
            SQLQuery.AppendLine("ORDER BY Description");

            // Result columns map to SalesOrderItemSummary by their aliases.
            return _dataContext.Database.SqlQuery<SalesOrderItemSummary>(SQLQuery.ToString(), new object[] { new SqlParameter("@OrderNumber", orderNumber) });
        }

        public async Task<IEnumerable<OrderTraceableLine>> GetSOPOrderTraceableLinesAsync(long sopOrderId)
        {
            // Selects stock lines (LineType 0) on the given order that are lot-tracked or
            // serial-tracked, and joins STOCK by ID for code and description.
            string SQLQuery = $"SELECT si.ID as LineID, i.ID AS ItemID, i.StockCode, i.Description, si.LineType, " +
                $"si.LotTracked, si.SerialTracked, si.ExpiryDate, si.QtyOrder" +
                $"  FROM SOP_ITEM si" +
                $"  LEFT JOIN   STOCK i on i.ID = si.STOCKID" +
                $" WHERE si.SOP_ID = @SOPOrderID AND si.LineType = 0 AND (si.LotTracked = 1 OR si.SerialTracked = 1)";

            // Materialises the rows into a list of OrderTraceableLine.
            return await _dataContext.Database.SqlQuery<OrderTraceableLine>(SQLQuery, new object[] { new SqlParameter("@SOPOrderId", sopOrderId) }).ToListAsync();
        }

        /// <summary>
        /// Returns every line of the order together with any active pick. Returns null if the query
        /// throws.
        /// </summary>
        public async Task<List<SOPickLineItemDTO>> GetSalesOrderLinesByOrderNumber(int orderNumber)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // Columns map to SOPickLineItemDTO by name. The aliases on the later lines supply
                // LineItemID, QtyOnOrder, QtyPicked and PickID.
                sb.AppendLine("SELECT ISNULL(BSMPick.ID,0), [BSMSalesOrderLineVw].[ID],[SOPItemID],[StockID],[BSMSalesOrderLineVw].[OrderNumber],[AccountRef],[Description],");
                sb.AppendLine(" [BSMSalesOrderLineVw].[StockCode],[Location],[QtyOrder],[QtyAllocated],[QtyDelivered],[DespatchQuantity],");
                sb.AppendLine("[UnAllocatedQuantity],[UnDispatchedQuantity],[QuantityPicked],[BSMSalesOrderLineVw].[ItemNumber],");
                sb.AppendLine("[SalesOrderQtyOrdered],[DespatchPendingQty],[StockQtyInStock],[StockQtyAllocated],[FreeStock],[ExtOrderRef],");
                sb.AppendLine("[LotTracked],[SerialTracked],[ExpiryDate],[TrackOnDespatch],[TrackOnReceipt],[UnitSellingPrice],[LineTotal],");
                // ISNULL turns a missing pick into PickID 0 and QtyPicked 0, so lines with no
                // active pick still carry usable numbers.
                sb.AppendLine("ISNULL([BSMPick].[QtyPicked],0) as QtyPicked, [SOPItemID] as LineItemID, [QtyOrder] as QtyOnOrder, ISNULL(BSMPick.ID,0) as PickID");
                sb.AppendLine("FROM[dbo].[BSMSalesOrderLineVw]");
                // The outer join keeps every order line. Only non-deleted, undespatched picks join
                // on order number, stock code and item number.
                sb.AppendLine("LEFT OUTER JOIN BSMPick ON BSMSalesOrderLineVw.OrderNumber = BSMPick.OrderNumber");
                sb.AppendLine(" AND [BSMSalesOrderLineVw].[StockCode] = BSMPick.StockCode AND [BSMSalesOrderLineVw].[ItemNumber] = BSMPick.[ItemNumber]");
                sb.AppendLine(" AND BSMPick.Deleted = 0 AND BSMPick.Despatched = 0");
                // The order number is written into the SQL text as an integer literal, so no
                // parameters are passed.
                sb.AppendLine($"WHERE [BSMSalesOrderLineVw].[OrderNumber] = {orderNumber}");

                string sqlSelect = sb.ToString();

                return await _dataContext.Database.SqlQuery<SOPickLineItemDTO>(sqlSelect).ToListAsync();

            }
            catch (Exception ex)
            {
                // Callers receive null on failure rather than an empty list, so a null result and
                // an order with no lines must be handled differently.
                return null;
            }
        }

        /// <summary>
        /// Looks up an order DTO by treating the barcode as an order number. Returns null when no
        /// order matches or the query throws.
        /// </summary>
        public async Task<SalesOrderDTO> GetSalesOrderFromBarcode(string barcode)
        {
            // This placeholder is replaced by the query result, so an unmatched barcode yields
            // null rather than an empty DTO.
            SalesOrderDTO soDTO = new SalesOrderDTO();

            try
            {
                var mapper = new Mapper(new MapperConfiguration(cfg => {
                    cfg.CreateMap<SOPOrder, SalesOrderDTO>();
                }));

                int order = 0;
                // A barcode that is not a whole number leaves order at 0. For example, "12345"
                // searches order 12345, but "SO12345" searches order 0.
                int.TryParse(barcode, out order);
                // Filters after projection, so OrderNumber must be a mapped DTO property for the
                // filter to translate to SQL.
                soDTO = await _dataContext.SOPOrder.ProjectTo<SalesOrderDTO>(mapper.ConfigurationProvider).Where(x => x.OrderNumber == order).FirstOrDefaultAsync();

            }
            catch (Exception ex)
            {
                // Exceptions are swallowed and reported only as a null result.
                soDTO = null;
            }

            return soDTO;
        }

        /// <summary>
        /// Returns an empty list when the order has no lines and null when the query throws.
        /// </summary>
        public async Task<List<SOPItem>> GetOrderLinesByOrderNumber(int orderNumber)
        {
            List<SOPItem> orderItemList = new List<SOPItem>();

            try
            {
                // Matches lines on OrderNumber alone, with no Deleted filter.
                orderItemList = await _dataContext.SOPItem.Where(x => x.OrderNumber == orderNumber).ToListAsync();
            }
            catch (Exception ex)
            {
                // Null here tells callers the query failed, which is distinct from an empty list
                // meaning the order has no lines.
                orderItemList = null;
            }

            return orderItemList;
        }

        #endregion
    }
}
