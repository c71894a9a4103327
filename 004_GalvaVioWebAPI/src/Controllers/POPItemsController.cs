/*
 * Exposes POPItem through the generic DraradorBaseApiController base, adding no routes and only an
 * empty validation override.
 */
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using NLog;
using System.Web.Http;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class POPItemsController : DraradorBaseApiController<POPItem>
    {

        protected override void ValidateEntity(POPItem entity)
        {
            ;
        }
    }
}
