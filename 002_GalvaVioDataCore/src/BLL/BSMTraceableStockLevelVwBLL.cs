/*
 * Reads rows from the BSMTraceableStockLevelVw view through the base GetAll helper, either as a
 * list of rows not marked deleted or as one row picked by ID.
 */
using Galvavio.Data.Core.DAL;
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    /// <summary>
    ///     A data model for the BSMTraceableStockLevelVw
    /// </summary>
    public class BSMTraceableStockLevelVwBLL : GalvavioEntityModel<BSMTraceableStockLevelVw>
    {
        #region Constructor(s)
        private GalvavioDataContext _dataContext;
        public BSMTraceableStockLevelVwBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }
        #endregion

        #region 'Get' Members       
        public async Task<List<BSMTraceableStockLevelVw>> GetListAll()
        {
            // Rows with Deleted true are excluded.
            return await GetAll(x => x.Deleted == false).ToListAsync();
        }
        public async Task<BSMTraceableStockLevelVw> GetByIdAsync(long id)
        {
            // Unlike GetListAll, this has no Deleted filter, so a row marked deleted is still
            // returned; null when no ID matches.
            return await GetAll(x => x.ID == id).FirstOrDefaultAsync();
        }
        #endregion
    }
}
