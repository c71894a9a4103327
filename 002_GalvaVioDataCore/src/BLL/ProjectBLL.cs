/*
 * Six classes each bind GalvavioEntityModel to one entity type and expose two asynchronous Entity
 * Framework queries: a full list and a lookup by ID. The three z-prefixed classes list every row,
 * while Project, ProjectCostCode and ProjectResource leave out rows whose Deleted flag is true.
 * Every lookup filters on ID and awaits FirstOrDefaultAsync. Each constructor passes a newly
 * constructed GalvavioDataContext to the base class.
 */
using Galvavio.Data.Core.DAL;
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class ZProjectResourceBLL : GalvavioEntityModel<zProjectResource>
    {
        private GalvavioDataContext _dataContext =null;

        public ZProjectResourceBLL () : base (new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<zProjectResource>> GetListAll()
        {
            // GetAll is called without a predicate, so the list holds every row of the table;
            // nothing runs against the database until ToListAsync is awaited.
            var result = GetAll();
            return await result.ToListAsync();
        }

        public async Task<zProjectResource> GetById(long id)
        {
            // FirstOrDefaultAsync yields null when no row has this ID, and if several rows share
            // it, one of them is returned without error.
            var result = GetAll(x => x.ID == id);
            return await result.FirstOrDefaultAsync();
        }
    }

    public class ZProjectCostCodeBLL : GalvavioEntityModel<zProjectCostCode>
    {
        private GalvavioDataContext _dataContext = null;

        public ZProjectCostCodeBLL () : base (new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<zProjectCostCode>> GetListAll()
        {
            // As in ZProjectResourceBLL, no predicate is applied here, so the result has no
            // Deleted filter.
            var result = GetAll();
            return await result.ToListAsync();
        }

        public async Task<zProjectCostCode> GetById(long id)
        {
            // Returns null for an unknown ID rather than throwing.
            var result = GetAll(x => x.ID == id);
            return await result.FirstOrDefaultAsync();
        }
    }

    public class ZProjectBLL : GalvavioEntityModel<zProject>
    {
        private GalvavioDataContext _dataContext = null;

        public ZProjectBLL () : base (new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<zProject>> GetListAll()
        {
            // The full table is loaded into memory in one query.
            var result = GetAll();
            return await result.ToListAsync();
        }

        public async Task<zProject> GetById(long id)
        {
            var result = GetAll(x => x.ID == id);
            return await result.FirstOrDefaultAsync();
        }
    }

    public class ProjectBLL : GalvavioEntityModel<Project>
    {
        private GalvavioDataContext _dataContext = null;

        public ProjectBLL () : base (new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<Project>> GetListAll()
        {
            // Unlike the z-prefixed classes, projects flagged Deleted are left out of the list.
            var result = GetAll(x => x.Deleted == false);
            return await result.ToListAsync();
        }

        public async Task<Project> GetById(long id)
        {
            // No Deleted filter is applied here, so a project missing from GetListAll can still be
            // fetched by its ID.
            var result = GetAll(x => x.ID == id);
            return await result.FirstOrDefaultAsync();
        }
    }

    public class ProjectCostCodeBLL : GalvavioEntityModel<ProjectCostCode>
    {
        private GalvavioDataContext _dataContext = null;

        public ProjectCostCodeBLL () : base (new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<ProjectCostCode>> GetListAll()
        {
            // Cost codes flagged Deleted are excluded, matching ProjectBLL.GetListAll.
            var result = GetAll(x => x.Deleted == false);
            return await result.ToListAsync();
        }

        public async Task<ProjectCostCode> GetById(long id)
        {
            // Deleted rows are still found here, unlike in GetListAll.
            var result = GetAll(x => x.ID == id);
            return await result.FirstOrDefaultAsync();
        }
    }

    public class ProjectResourceBLL : GalvavioEntityModel<ProjectResource>
    {
        private GalvavioDataContext _dataContext = null;

        public ProjectResourceBLL () : base (new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<ProjectResource>> GetListAll()
        {
            // Resources flagged Deleted are excluded from the list.
            var result = GetAll(x => x.Deleted == false);
            return await result.ToListAsync();
        }

        public async Task<ProjectResource> GetById(long id)
        {
            // A resource flagged Deleted is still returned by ID; callers must check the flag
            // themselves.
            var result = GetAll(x => x.ID == id);
            return await result.FirstOrDefaultAsync();
        }
    }
}
