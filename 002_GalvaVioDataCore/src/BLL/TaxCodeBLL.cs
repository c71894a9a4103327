/*
 * Lists tax codes that have a description, reading through its own data context rather than the
 * one given to the base model.
 */
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using CoreBase.Data.EF;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class TaxCodeBLL : GalvavioEntityModel<TaxCode>
    {
        GalvavioDataContext _dataContext;
        public TaxCodeBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// Get all list
        /// </summary>
        public async Task<List<TaxCode>> GetListAll()
        {
            // The filter runs in memory after the whole table is loaded; null and empty
            // descriptions are dropped, but whitespace-only ones are kept.
            return (await _dataContext.TaxCode.ToListAsync()).Where(x => !string.IsNullOrEmpty(x.Description)).ToList();
        }
    }
}
