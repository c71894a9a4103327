/*
 * Reads the BSMTraceableStockVw view straight from the DbSet on the context in _dataContext,
 * created by CreateDataContext. It does not use the base class's helpers or the context passed to
 * it. It offers the whole view, the rows matching an ID, or the first such row.
 */
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    /// <summary>
    ///     A data model for the BSMTraceableStockVw
    /// </summary>
    public class BSMTraceableStockVwBLL : GalvavioEntityModel<BSMTraceableStockVw>
    {
        #region Constructor(s)
        private GalvavioDataContext _dataContext;
        public BSMTraceableStockVwBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }
        #endregion

        #region 'Get' Members       
        /// <summary>
        ///     Get a List of BSM TraceableStockVw rows for a stock ID.
        /// </summary>
        /// <returns></returns>
        public async Task<List<BSMTraceableStockVw>> GetListByStockID(long stockID)
        {
            // Compares the view's ID column with the argument; an empty list comes back when
            // nothing matches.
            return await _dataContext.BSMTraceableStockVw.Where(x => x.ID == stockID).ToListAsync();
        }

        public async Task<List<BSMTraceableStockVw>> GetVwTraceStock()
        {
            // Loads the entire view with no filter.
            return await _dataContext.BSMTraceableStockVw.ToListAsync();
        }
        public async Task<BSMTraceableStockVw> GetVwByStockID(long id)
        {
            // Same filter as GetListByStockID, but returns only the first match, or null.
            return await _dataContext.BSMTraceableStockVw.Where(x => x.ID == id).FirstOrDefaultAsync();
        }

        #endregion
    }
}
