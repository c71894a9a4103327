/*
 * Looks up customers and their delivery addresses for search, listing and lookup screens, mostly
 * projecting rows through AutoMapper into DTOs. Most queries run against a data context created in
 * the constructor. The filter and list queries skip rows flagged Deleted, but the account-ref,
 * name and barcode lookups do not check that flag. GetById goes through the inherited
 * GetFirstOrDefault instead and returns the entity itself.
 */
using AutoMapper.QueryableExtensions;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.BLL;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Data.Entity;
using System.Linq.Expressions;
using System;

namespace Galvavio.Data.Core.BLL
{
    public class CustomerBLL : GalvavioEntityModel<Customer> 
    {

        #region Private fields

        private GalvavioDataContext _dataContext;

        #endregion

        #region Constructor

        /// <summary>
        /// The base class gets one context built here, while _dataContext is a separate instance
        /// from CreateDataContext that the projection queries below use.
        /// </summary>
        public CustomerBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        #endregion

        public async Task<List<CustomerDTO>> GetByFilter(string filter)
        {
            // A row qualifies when either AccountRef or Name contains the filter text.
            return await _dataContext.Customer.Where(x => (x.AccountRef.Contains(filter) ||
                x.Name.Contains(filter)) &&
                x.Deleted == false).ProjectTo<CustomerDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        public async Task<List<CustomerCompactDTO>> GetByFilterCompact(string filter)
        {
            return await _dataContext.Customer.Where(x => (x.AccountRef.Contains(filter) ||
                x.Name.Contains(filter)) &&
                x.Deleted == false).ProjectTo<CustomerCompactDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        public async Task<Customer> GetById(long id)
        {
            // The inherited helper is called directly, with nothing awaited, and the raw Customer
            // entity comes back rather than a DTO.
            return GetFirstOrDefault(x => x.ID == id);
        }

        public async Task<List<CustomerCompactDTO>> GetCompactListAll()
        {
            return await _dataContext.Customer.Where(x => x.Deleted == false).ProjectTo<CustomerCompactDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        public async Task<List<CustomerDTO>> GetListAll()
        {
            return await _dataContext.Customer.Where(x => x.Deleted == false).ProjectTo<CustomerDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        public async Task<CustomerDTO> GetByAccountRef(string accountRef)
        {
            // Returns the first matching customer or null, whether or not it is marked Deleted.
            return await _dataContext.Customer.Where(x => x.AccountRef.Equals(accountRef, StringComparison.InvariantCultureIgnoreCase)).ProjectTo<CustomerDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }

        public async Task<CustomerDeliveryAddressDTO> GetCustomerDeliveryAddressesByAccountRef(string accountRef)
        {
            // Only the first matching address comes back; GetCustomerDeliveryAddresses returns all
            // of them.
            return await _dataContext.CustomerDeliveryAddress.Where(x => x.AccountRef.Equals(accountRef, StringComparison.InvariantCultureIgnoreCase)).ProjectTo<CustomerDeliveryAddressDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }

        public async Task<CustomerDTO> GetByAccountName(string accountName)
        {
            return await _dataContext.Customer.Where(x => x.Name.Equals(accountName, StringComparison.InvariantCultureIgnoreCase)).ProjectTo<CustomerDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }

        public async Task<CustomerDTO> GetCustomersSearch(string barcode)
        {
            var customerDto = await _dataContext.Customer.Where(a => a.AccountRef.Equals(barcode, StringComparison.InvariantCultureIgnoreCase)).ProjectTo<CustomerDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();

            // The barcode is tried as an account reference first, then as a numeric ID. For
            // example, "1042" with no matching AccountRef parses to 1042 and is looked up by ID,
            // while "ABC" fails to parse, so null is returned.
            if (customerDto == null)
            {
                long customerId = 0;
                var validId = long.TryParse(barcode, out customerId);

                if (validId)
                {
                    customerDto = await _dataContext.Customer.Where(a => a.ID == customerId).ProjectTo<CustomerDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
                }
            }
            return customerDto;
        }

        public async Task<List<CustomerDeliveryAddressDTO>> GetCustomerDeliveryAddresses(string accountRef)
        {
            // This uses plain equality on AccountRef and returns every address for the account,
            // possibly an empty list.
            return await _dataContext.CustomerDeliveryAddress.Where(x => x.AccountRef == accountRef).ProjectTo<CustomerDeliveryAddressDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

    }
}
