/*
 * Gives audit log rows the shared entity model operations; the base gets a newly constructed
 * context, _dataContext one from CreateDataContext.
 */
using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.BLL
{
    public class AuditLogBLL : GalvavioEntityModel<AuditLog>
    {
        private GalvavioDataContext _dataContext;

        public AuditLogBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }
    }
}
