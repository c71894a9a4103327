/*
 * Reads every row of the web activity view asynchronously through the shared entity model.
 */
using Galvavio.Data.Core.DAL;
using CoreBase.Validation;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class WebActivityVwBLL : GalvavioEntityModel<BSMWebActivityVw>
    {
        private GalvavioDataContext _dataContext;
        public WebActivityVwBLL()
            : base(new GalvavioDataContext())
        {
            // Holds a second context from the factory, apart from the one passed to the base; the
            // query below goes through the base.
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMWebActivityVw>> GetAllWebActivity()
        {
            // ToListAsync from System.Data.Entity runs the query asynchronously and returns the
            // whole view as a list.
            return await GetAll().ToListAsync();
        }
    }
}
