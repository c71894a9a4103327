/*
 * Reads every Nominal row as entity objects, through its own data context rather than the one
 * given to the generic entity model base.
 */
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using CoreBase.Data.EF;
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class NominalCodeBLL : GalvavioEntityModel<Nominal>
    {
        GalvavioDataContext _dataContext;
        public NominalCodeBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// Get all list
        /// </summary>
        public async Task<List<Nominal>> GetListAll()
        {
            // Loads the whole table with no filter or ordering.
            return await _dataContext.Nominal.ToListAsync();
        }
    }
}
