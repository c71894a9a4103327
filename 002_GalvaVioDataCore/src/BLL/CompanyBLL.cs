/*
 * Reads company records through the base class, by row ID, by the CompanyID string or as a full
 * list.
 */
using Galvavio.Data.Core.DAL;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class CompanyBLL : GalvavioEntityModel<Company>
    {
        private GalvavioDataContext _dataContext;

        public CompanyBLL() : base(new GalvavioDataContext()) 
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<Company> GetCurrentCompany()
        {
            // x.ID == x.ID holds for every row, so this returns whichever company the base lookup
            // meets first, or null if none exist.
            return GetFirstOrDefault(x => x.ID == x.ID);
        }

        public async Task<List<Company>> GetCompanies()
        {
            return await GetAll().ToListAsync();
        }
        
        public async Task<Company> GetById(long id)
        {
            return await GetAll(x => x.ID == id).FirstOrDefaultAsync();
        }

        public Company GetByGUID(string id)
        {
            return GetFirstOrDefault(x => x.CompanyID == id);
        }
    }
}
