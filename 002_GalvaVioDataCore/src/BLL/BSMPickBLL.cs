/*
 * Reads and changes pick records for sales orders. Each pick ties an order line, stock code and
 * batch reference to a quantity picked, with Despatched and Deleted flags. Every delete here is
 * soft: the row gets Deleted set and stays in the table. Queries run through two contexts: the
 * base class's GetAll, GetVwAll, Insert and Update, and a second context in _dataContext used by
 * the async insert, update and batch methods. DeleteByPickId on BSMPickTraceableBLL runs for each
 * pick before the pick is flagged deleted. StockBLL supplies the lot and serial tracking flags
 * that decide how much of a pick is ready to despatch.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Linq;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.BLL
{
    public class BSMPickBLL : GalvavioVwEntityModel<BSMPick, BSMPickVw>
    {
        /// <summary>
        /// A separate context object from the one handed to the base constructor, so entities read
        /// through base methods are not tracked by it. This is why UpdateAsync reloads by ID before
        /// copying values.
        /// </summary>
        private GalvavioDataContext _dataContext;

        public BSMPickBLL()
            : base(new GalvavioDataContext())
        {
            this._dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// Returns every history row for the order, in no set order.
        /// </summary>
        public async Task<List<BSMPickHistoryVw>> GetLastPickByOrder(int orderNumber)
        {
            return await _dataContext.BSMPickHistoryVw.Where(x => x.OrderNumber == orderNumber).ToListAsync();
        }

        public List<BSMPick> GetListAll()
        {
            return base.GetAll(x => x.Deleted == false).ToList();
        }

        public async Task<List<BSMPick>> GetPickByBatchRef(string batchRef)
        {
            return await base.GetAll(x => x.BatchReference == batchRef).ToListAsync();
        }

        public async Task<List<BSMPick>> GetNotDespatchedByOrderNumber(int orderNumber)
        {
            return await base.GetAll(x => x.OrderNumber == orderNumber && x.Despatched == false && x.Deleted == false).ToListAsync();
        }

        /// <summary>
        /// Spans all orders: every live, undespatched pick except the one with pickId.
        /// </summary>
        public List<BSMPick> GetNotDespatchedByNotPickID(long pickId)
        {
            return base.GetAll(x => x.ID != pickId && x.Despatched == false && x.Deleted == false).ToList();
        }

        /// <summary>
        /// Resolves the stock ID to its stock code and returns the live, undespatched picks with
        /// that code, matched ignoring case. An unknown stock ID gives an empty list.
        /// </summary>
        public List<BSMPick> GetNotDespatchedByNotStockID(long stockId)
        {
            using (var stockBLL = new StockBLL())
            {
                var stock = stockBLL.GetById(stockId);

                if (stock != null)
                {
                    return base.GetAll(x => x.StockCode.Equals(stock.StockCode, StringComparison.InvariantCultureIgnoreCase) && x.Despatched == false && x.Deleted == false).ToList();
                }

                return new List<BSMPick>();
            }
        }

        public List<BSMPickVw> GetVwListAll()
        {
            return base.GetVwAll().ToList();
        }

        public List<BSMPickVw> GetVwNotDespatchedList()
        {
            // Filters on Despatched alone; the Deleted flag is not checked here.
            return base.GetVwAll(x => x.Despatched == false).ToList();
        }

        public List<BSMPickVw> GetVwNotDespatchedListByOrderNumber(int orderNumber)
        {
            return base.GetVwAll(x => x.Despatched == false && x.OrderNumber == orderNumber).ToList();
        }

        /// <summary>
        /// Matches batch and stock code ignoring case, plus exact order and item number; deleted
        /// and despatched rows are not excluded. A miss throws ObjectNotFoundException rather than
        /// returning null.
        /// </summary>
        public async Task<BSMPick> GetPickByBatchReferenceAndStockItem(string batchReference, int orderNumber,
            string stockCode, short itemNumber)
        {
            var pickItem = await _dataContext.BSMPick.Where(p =>
                    p.BatchReference.Equals(batchReference, StringComparison.InvariantCultureIgnoreCase) &&
                    p.OrderNumber == orderNumber && p.StockCode.Equals(stockCode, StringComparison.InvariantCultureIgnoreCase) &&
                    p.ItemNumber == itemNumber)
                .FirstOrDefaultAsync();

            if (pickItem == null)
            {
                throw new ObjectNotFoundException(string.Format(
                    "BSMPick for BatchReference:{0} and OrderNumber:{1} wasn't found in the database.", batchReference, orderNumber
                ));
            }

            return pickItem;
        }

        /// <summary>
        /// Only live, undespatched rows count, so a line whose earlier pick was deleted or
        /// despatched can be picked again.
        /// </summary>
        public async Task<bool> HasItemAlreadyBeenPicked(string batchReference, int orderNumber, string stockCode, short itemNumber)
        {
            var count = await _dataContext.BSMPick.Where(p =>
                    p.BatchReference.Equals(batchReference, StringComparison.InvariantCultureIgnoreCase) &&
                    p.OrderNumber == orderNumber && p.StockCode.Equals(stockCode, StringComparison.InvariantCultureIgnoreCase) &&
                    p.ItemNumber == itemNumber &&
                    p.Deleted == false &&
                    p.Despatched == false)
                .CountAsync();

            return count > 0;
        }

        /// <summary>
        /// Builds the despatch quantity for each picked line of an order. Only view rows with
        /// QtyPicked above zero are returned, and each gets QuantiyToDespatch from its stock's
        /// tracking mode.
        /// </summary>
        public async Task<List<BSMPickVw>> GetNotDespatchedByOrderNumberForPickedTraceables(int orderNumber)
        {
            using (var stockBLL = new StockBLL())
            using (var pickTraceableBll = new BSMPickTraceableBLL())
            {
                List<BSMStockVw> stockItems = await stockBLL.GetVwListAll();
                List<BSMPick> picks = await this.GetNotDespatchedByOrderNumber(orderNumber);
                List<BSMPickVw> pickedItems = base.GetVwAll(x => x.Despatched == false && x.OrderNumber == orderNumber &&
                                                                 x.QtyPicked > 0).ToList();

                foreach (BSMPickVw pickedItem in pickedItems)
                {
                    // Stock is matched by code ignoring case; a line with no matching stock keeps
                    // QuantiyToDespatch as the view gave it.
                    var stockItem = stockItems.FirstOrDefault(x =>
                        x.StockCode.Equals(pickedItem.StockCode, StringComparison.InvariantCultureIgnoreCase));
                    if (stockItem != null)
                    {
                        // LotTracked is tested first, so stock flagged both ways is handled as
                        // lot-tracked. Lot quantities are summed: traceable rows of 2 and 3 give
                        // 5.
                        if (stockItem.LotTracked)
                        {
                            // Takes the line's own pick, so several lines of the same stock each
                            // count their own traceables.
                            var pick = picks.FirstOrDefault(x => x.ID == pickedItem.ID);
                            var traceableItems = await pickTraceableBll.GetTransacionsListByPickID(pick.ID);
                            pickedItem.QuantiyToDespatch = Convert.ToDouble(traceableItems.Sum(x => x.Quantity));
                        }
                        else if (stockItem.SerialTracked)
                        {
                            var pick = picks.FirstOrDefault(x => x.ID == pickedItem.ID);
                            var traceableItems = await pickTraceableBll.GetTransacionsListByPickID(pick.ID);
                            // Serial-tracked stock counts one per traceable row, so 4 serial
                            // records give 4 whatever their Quantity fields hold.
                            pickedItem.QuantiyToDespatch = traceableItems.Count();
                        }
                        else
                        {
                            // Untracked stock despatches exactly what was picked.
                            pickedItem.QuantiyToDespatch = pickedItem.QtyPicked;
                        }
                    }
                }

                return pickedItems;
            }
        }

        /// <summary>
        /// Loads through the base class, and SavePick and the Delete overloads then pass the result
        /// to base Update.
        /// </summary>
        private BSMPick GetById(long id)
        {
            return this.GetFirstOrDefault(x => x.ID == id);
        }

        public async Task<BSMPick> GetByIdAync(long pickId)
        {
            return await this.GetAll(x => x.ID == pickId).FirstOrDefaultAsync();
        }

        public async Task<BSMPick> GetPickedItem(int orderNumber, short itemNumber, string stockCode)
        {
            return await base.GetAll(x => x.Deleted == false && x.Despatched == false && x.OrderNumber == orderNumber && x.ItemNumber == itemNumber && x.StockCode.Equals(stockCode, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefaultAsync();
        }

        /// <summary>
        /// ID 0 means a new pick: the listed fields are copied onto a fresh entity and inserted.
        /// Otherwise the stored row is loaded and the same fields are overwritten. Fields not
        /// listed, and the caller's object itself, are never saved.
        /// </summary>
        public async Task<BSMPick> SavePick(BSMPick entityToSave)
        {
            if (entityToSave.ID == 0)
            {
                var entity = new BSMPick();
                entity.CreatedDate = this.GetDateTime();
                entity.BatchReference = entityToSave.BatchReference;
                entity.ItemNumber = entityToSave.ItemNumber;
                entity.OrderNumber = entityToSave.OrderNumber;
                entity.QtyPicked = entityToSave.QtyPicked;
                entity.StockCode = entityToSave.StockCode;
                entity.UserID = entityToSave.UserID;
                entity.Deleted = entityToSave.Deleted;
                entity.Despatched = entityToSave.Despatched;
                entity.CompanyID = entityToSave.CompanyID;

                return Insert(entity);
            }
            else
            {
                var entity = GetById(entityToSave.ID);
                // CreatedDate is restamped on update too, so it holds the last save time, not the
                // first.
                entity.CreatedDate = this.GetDateTime();
                entity.BatchReference = entityToSave.BatchReference;
                entity.ItemNumber = entityToSave.ItemNumber;
                entity.OrderNumber = entityToSave.OrderNumber;
                entity.QtyPicked = entityToSave.QtyPicked;
                entity.StockCode = entityToSave.StockCode;
                entity.UserID = entityToSave.UserID;
                entity.Deleted = entityToSave.Deleted;
                entity.Despatched = entityToSave.Despatched;
                entity.CompanyID = entityToSave.CompanyID;

                return await Task.FromResult(Update(entity));
            }
        }

        /// <summary>
        /// Flags every live, undespatched pick of the order as despatched, with one base Update per
        /// row; the result is always true.
        /// </summary>
        public async Task<Boolean> UpdateToDespatchedByOrderNumber(BSMSaleOrdersForPickVw order)
        {
            var pickedItems = await GetAll(x => x.Despatched == false && x.Deleted == false && x.OrderNumber == order.OrderNumber).ToListAsync();

            pickedItems.ForEach(x => x.Despatched = true);
            pickedItems.ForEach(x => base.Update(x));

            return await Task.FromResult(true);
        }

        public async Task<BSMPick> InsertAsync(BSMPick pick)
        {
            // CreatedDate comes from GetDateTimeAsync, overriding any value set by the caller.
            pick.CreatedDate = await GetDateTimeAsync();

            var inserted = _dataContext.BSMPick.Add(pick);

            // Returns the entity added to _dataContext when at least one row was written, else
            // null.
            return (await _dataContext.SaveChangesAsync()) > 0 ? inserted : null;
        }

        public async Task<BSMPick> UpdateAsync(BSMPick pick)
        {
            // Reloads by ID in _dataContext, so a pick loaded through the base class, as in
            // DeletePick, can still be saved here.
            var current = await _dataContext.BSMPick.Where(p => p.ID == pick.ID).FirstOrDefaultAsync();

            if (current == null)
            {
                throw new ObjectNotFoundException(
                    $"Couldn't find pick for order number:{pick.OrderNumber} in the database.");
            }

            // CreatedDate and CompanyID are not copied and keep their stored values.
            current.UserID = pick.UserID;
            current.BatchReference = pick.BatchReference;
            current.OrderNumber = pick.OrderNumber;
            current.ItemNumber = pick.ItemNumber;
            current.StockCode = pick.StockCode;
            current.QtyPicked = pick.QtyPicked;
            current.Despatched = pick.Despatched;
            current.Deleted = pick.Deleted;

            // Null when nothing was written, which includes a call whose values all match the
            // stored row.
            return (await _dataContext.SaveChangesAsync()) > 0 ? current : null;
        }

        /// <summary>
        /// Only entity.ID is read; the row is reloaded and flagged Deleted.
        /// </summary>
        public void Delete(BSMPick entity)
        {
            var entityToDelete = GetById(entity.ID);
            entityToDelete.Deleted = true; // Mark as deleted.
            base.Update(entityToDelete);
        }

        public void Delete(long id)
        {
            var entityToDelete = GetById(id);
            entityToDelete.Deleted = true; // Mark as deleted.
            base.Update(entityToDelete);
        }

        /// <summary>
        /// For each undespatched pick of the order, its traceables are deleted first, then the pick
        /// is soft-deleted through UpdateAsync.
        /// </summary>
        public async Task DeletePick(BSMSaleOrdersForPickVw entity)
        {
            var picks = await this.GetNotDespatchedByOrderNumber(entity.OrderNumber);

            foreach (var pick in picks)
            {
                await new BSMPickTraceableBLL().DeleteByPickId(pick.ID);

                pick.Deleted = true;
                await UpdateAsync(pick);
            }
        }

        /// <summary>
        /// Same steps as DeletePick, but one BSMPickTraceableBLL serves the whole loop and Delete
        /// flags each pick. Returns true whenever it completes without an exception.
        /// </summary>
        public async Task<Boolean> DeletePickAsync(BSMSaleOrdersForPickVw order)
        {
            var bll = new BSMPickTraceableBLL();
            try
            {
                var items = await this.GetNotDespatchedByOrderNumber(order.OrderNumber);

                // Each pick's deletes finish before the next pick, and before bll is disposed.
                foreach (var pick in items)
                    {
                        await bll.DeleteByPickIdAsync(pick.ID);
                        this.Delete(pick);
                    }
            }
            finally
            {
                bll?.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Flags every pick of the order and batch as deleted, despatched ones included, in a
        /// single SaveChangesAsync; no matches means no save.
        /// </summary>
        public async Task DeleteBatchAsync(string batchReference, int orderNumber)
        {
            var pickItems = await _dataContext.BSMPick.Where(p => p.OrderNumber == orderNumber && p.BatchReference.Equals(batchReference, StringComparison.InvariantCultureIgnoreCase))
                .ToListAsync();

            if (pickItems?.Count > 0)
            {
                pickItems.ForEach(p => p.Deleted = true);
                await _dataContext.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Soft-deletes the first matching pick; unlike GetPickByBatchReferenceAndStockItem, a miss
        /// is silently ignored.
        /// </summary>
        public async Task DeleteAsync(string batchReference, int orderNumber, string stockCode, int itemNumber)
        {
            var entityToDelete = await _dataContext.BSMPick.Where(p =>
                    p.BatchReference.Equals(batchReference, StringComparison.InvariantCultureIgnoreCase) &&
                    p.OrderNumber == orderNumber && p.StockCode.Equals(stockCode, StringComparison.InvariantCultureIgnoreCase) &&
                    p.ItemNumber == itemNumber)
                .FirstOrDefaultAsync();

            if (entityToDelete != null)
            {
                entityToDelete.Deleted = true; // Mark as deleted.
                await _dataContext.SaveChangesAsync();
            }
        }
    }
}
