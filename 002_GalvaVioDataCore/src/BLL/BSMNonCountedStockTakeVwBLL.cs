/*
 * Reads the non-counted stock take view through the inherited GetAll helper and returns every row
 * as a list.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.BLL
{
    public class BSMNonCountedStockTakeVwBLL : GalvavioEntityModel<BSMNonCountedStockTakeVw>
    {
        private GalvavioDataContext _dataContext;

        public BSMNonCountedStockTakeVwBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMNonCountedStockTakeVw>> GetListAll()
        {
            return await GetAll().ToListAsync();
        }
        private BSMNonCountedStockTakeVw GetById(long id)
        {
            // Private lookup keyed by StockID. It returns the first matching row, or null when
            // none matches.
            return GetFirstOrDefault(x => x.StockID == id);
        }
    }
}
