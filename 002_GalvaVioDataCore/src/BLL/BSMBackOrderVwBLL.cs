/*
 * Exposes the BSMBackOrdersVw rows through the shared entity model base class.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;
using System.Collections.Generic;

namespace Galvavio.Data.Core.BLL
{
    public class BSMBackOrderVwBLL:GalvavioEntityModel<BSMBackOrdersVw>
    {
        private GalvavioDataContext _dataContext;

        public BSMBackOrderVwBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

      


        /// <summary>
        /// Loads every row of the base GetAll query, with no filter, into a list; an empty view
        /// gives an empty list.
        /// </summary>
        public async Task<List<BSMBackOrdersVw>> GetListAll()
        {
            return await GetAll().ToListAsync();
        }

    }
}
