/*
 * Looks up suppliers and returns them mostly as DTOs that AutoMapper projects inside the database
 * query, so only mapped columns are read. List and filter queries leave out rows flagged Deleted,
 * while the single-supplier lookups do not check that flag. Public queries run on a data context
 * created in the constructor, separate from the one passed to the generic entity model base, which
 * only the private ID lookup uses.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using CoreBase.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class SupplierBLL : GalvavioEntityModel<Supplier>
    {
        /// <summary>
        /// Context used by every public query here; it is created through the factory and is not
        /// the instance given to the base class.
        /// </summary>
        GalvavioDataContext _dataContext;
        public SupplierBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }


        public async Task<List<SupplierDTO>> GetByFilter(string filter)
        {
            // Matches when the filter text occurs anywhere in the account reference or the name,
            // so a filter of "ACM" finds account ref "ACM001" as well as any name containing
            // "ACM".
            return await _dataContext.Supplier.Where(x => (x.AccountRef.Contains(filter) || x.Name.Contains(filter)) && x.Deleted == false)
                                                          .ProjectTo<SupplierDTO>(Mapper.ConfigurationProvider)
                                                          .ToListAsync();

        }

        public async Task<List<SupplierCompactDTO>> GetByFilterCompact(string filter)
        {
            // Same filter as GetByFilter, projected to the compact DTO shape.
            return await _dataContext.Supplier.Where(x => (x.AccountRef.Contains(filter) || x.Name.Contains(filter)) && x.Deleted == false)
                                                  .ProjectTo<SupplierCompactDTO>(Mapper.ConfigurationProvider)
                                                  .ToListAsync();

        }

        private Supplier GetById(long id)
        {
            // Goes through the base model's lookup and returns the entity rather than a DTO.
            return GetFirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// Get all list
        /// </summary>
        public async Task<List<SupplierCompactDTO>> GetCompactListAll()
        {
            return await _dataContext.Supplier.Where(x => x.Deleted == false)
                                                           .ProjectTo<SupplierCompactDTO>(Mapper.ConfigurationProvider)
                                                           .ToListAsync();
        }

        /// <summary>
        /// Get all list
        /// </summary>
        public async Task<List<SupplierDTO>> GetListAll()
        {
            return await _dataContext.Supplier.Where(x => x.Deleted == false)
                                                           .ProjectTo<SupplierDTO>(Mapper.ConfigurationProvider)
                                                           .ToListAsync();
        }

        public async Task<SupplierDTO> GetByAccountRef(string accountRef)
        {
            // Returns the first match or null; deleted suppliers are not excluded.
            return await _dataContext.Supplier.Where(x => x.AccountRef.Equals(accountRef, StringComparison.InvariantCultureIgnoreCase))
                                                 .ProjectTo<SupplierDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }

        public async Task<SupplierDTO> GetByAccountName(string accountName)
        {
            return await _dataContext.Supplier.Where(x => x.Name.Equals(accountName, StringComparison.InvariantCultureIgnoreCase))
                                                 .ProjectTo<SupplierDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Get supplier by barcode or id
        /// </summary>
        /// <param name="barcode">Supplier account reference or id</param>
        public async Task<SupplierDTO> GetSuppliersSearch(string barcode)
        {
            // The account reference is tried first, so a reference that looks numeric wins over a
            // supplier whose ID has the same digits.
            SupplierDTO supplier = await _dataContext.Supplier.Where(x => x.AccountRef.Equals(barcode, StringComparison.InvariantCultureIgnoreCase))
                                                         .ProjectTo<SupplierDTO>(Mapper.ConfigurationProvider)
                                                         .FirstOrDefaultAsync();

            if (supplier == null)
            {
                long id;
                // Only text that parses as a long falls back to an ID lookup; for example "1234"
                // with no such reference returns the supplier with ID 1234, while "ABC" returns
                // null.
                if (Int64.TryParse(barcode, out id))
                {
                    supplier = await _dataContext.Supplier.Where(x => x.ID == id)
                                                          .ProjectTo<SupplierDTO>(Mapper.ConfigurationProvider)
                                                          .FirstOrDefaultAsync();
                }
            }

            return supplier;
        }

    }
}
