/*
 * Reads the pick history view through the entity base class; GetListAll returns every row sorted
 * by CreatedDate ascending, so the earliest comes first.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.BLL
{
    public class BSMPickHistoryVwBLL : GalvavioEntityModel<BSMPickHistoryVw>
    {
        public BSMPickHistoryVwBLL()
            : base(new GalvavioDataContext())
        {
        }

        public async Task<List<BSMPickHistoryVw>> GetListAll()
        {
            return await GetAll().OrderBy(x => x.CreatedDate).ToListAsync();
        }
    }
}
