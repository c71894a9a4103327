/*
 * Business-layer access to warehouse records: reads non-deleted warehouses, upserts one by ID, and
 * writes batches of billing lines. Warehouse reads and writes go through the base class's entity
 * methods. Billing rows are added and saved directly through _dataContext, which comes from
 * CreateDataContext rather than from the context handed to the base.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.BLL
{
    public class BSMWarehouseBLL : GalvavioEntityModel<BSMWarehouse>
    {
        private GalvavioDataContext _dataContext;

        public BSMWarehouseBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMWarehouse>> GetListAll()
        {
            // Soft-deleted warehouses (Deleted true) are filtered out in the query, before the
            // list is loaded.
            return await GetAll().Where(r => !r.Deleted).ToListAsync();
        }

        BSMWarehouse GetById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// Every row created in one call shares a single new GUID as BatchReference and starts with
        /// Posted false. The input list is returned as given.
        /// </summary>
        public async Task<List<WarehouseBillingDTO>> UpdateBilling(List<WarehouseBillingDTO> billings)
        {
            var batchReference = Guid.NewGuid().ToString();
            var lstBilling = new List<BSMWarehouseBilling>();

            foreach (var item in billings)
            {
                var wbilling = new BSMWarehouseBilling()
                {
                    BatchReference = batchReference,
                    Reference = item.Reference,
                    AccountRef = item.AccountRef,
                    Price = item.Price,
                    BillingCode = item.BillingCode,
                    Quantity = item.Qty,
                    Description = item.Description,
                    Posted = false,
                    InvoiceDate = item.InvoiceDate
                };
                lstBilling.Add(wbilling);
            }

            // An empty input skips SaveChangesAsync entirely.
            if (lstBilling.Count > 0)
            {
                _dataContext.BSMWarehouseBilling.AddRange(lstBilling);
                await _dataContext.SaveChangesAsync();
            }
            return billings;
        }

        public async Task<BSMWarehouse> UpdateWarehouse(BSMWarehouse entity)
        {
            // For an unknown ID the whole incoming entity is inserted; a known one takes only
            // Warehouse and Deleted from it.
            var w = GetById(entity.ID);

            if (w == null)
                return Insert(entity);

            w.Warehouse = entity.Warehouse;
            w.Deleted = entity.Deleted;

            return base.Update(w);
        }

        /// <summary>
        /// Expects an existing ID: if GetById returns null, the first assignment throws
        /// NullReferenceException.
        /// </summary>
        public override BSMWarehouse Update(BSMWarehouse entity)
        {
            var w = GetById(entity.ID);
            w.Warehouse = entity.Warehouse;
            w.Deleted = entity.Deleted;

            return base.Update(w);
        }
    }
}
