/*
 * Manages print queue entries: reads queue view rows by stock, barcode or queue id, adds entries
 * through _dataContext and removes them through the base model's delete. Lookups by id go through
 * the base model's own context, separate from _dataContext.
 */
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;

namespace Galvavio.Data.Core.BLL
{
    public class PrintQueueBLL : GalvavioVwEntityModel<PrintQueue, BSMPrintQueueVw>
    {
        GalvavioDataContext _dataContext;

        public PrintQueueBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMPrintQueueVw>> GetListAll()
        {
            // Reads the whole view through _dataContext rather than the base model.
            return await _dataContext.BSMPrintQueueVw.ToListAsync();
        }

        public List<BSMPrintQueueVw> GetByStockId(long stockId)
        {
            return GetVwAll(x => x.StockID == stockId).ToList();
        }

        public List<BSMPrintQueueVw> GetByBarcodeId(long barcodeId)
        {
            return GetVwAll(x => x.BarcodeID == barcodeId).ToList();
        }

        private PrintQueue GetById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }

        public BSMPrintQueueVw GetVwById(long id)
        {
            return GetVwFirstOrDefault(x => x.PrintQueueID == id);
        }


        public async Task<PrintQueue> InsertPrintQueue(PrintQueue entity)
        {
            if (entity != null)
            {
                _dataContext.PrintQueue.Add(entity);

                var changes = await _dataContext.SaveChangesAsync();

                // Returns the saved entity, whose keys are filled in by SaveChanges, or null when
                // nothing was written.
                return changes > 0 ? entity : null;
            }

            return null;
        }

        public async Task<bool> DeletePrintQueue(BSMPrintQueueVw entity)
        {
            if (entity != null)
            {
                // The view row's PrintQueueID locates the underlying PrintQueue entity.
                var printQueue = GetById(entity.PrintQueueID);

                if (printQueue != null)
                {
                    this.DeleteFromDatabase(printQueue);
                }
            }
            // Returns true whether or not a matching entry was found.
            return true;
        }

        public async void Delete(BSMPrintQueueVw entity)
        {
            // No null check here, unlike DeletePrintQueue; entity must be non-null.
            var printQueue = GetById(entity.PrintQueueID);
            this.DeleteFromDatabase(printQueue);
        }
    }
}
