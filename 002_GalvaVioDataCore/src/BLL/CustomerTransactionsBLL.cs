/*
 * Loads one account's customer transactions as DTOs, querying _dataContext directly.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using AutoMapper;
using AutoMapper.QueryableExtensions;

namespace Galvavio.Data.Core.BLL
{
    public class CustomerTransactionsBLL : GalvavioEntityModel<CustomerTransactions>
    {
        private GalvavioDataContext _dataContext;

        public CustomerTransactionsBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }
        
        public async Task<List<CustomerTransactionDTO>> GetCustomerTransactionsByAccountRef(string accountRef)
        {
            // ACCOUNT_REF is compared ignoring case. ProjectTo builds the DTO selection into the
            // query from the static Mapper configuration, so a map for CustomerTransactionDTO must
            // be set up before this runs.
            return await _dataContext.CustomerTransactions.Where(x => x.ACCOUNT_REF.Equals(accountRef,  System.StringComparison.InvariantCultureIgnoreCase)).ProjectTo<CustomerTransactionDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }
      
    }
}
