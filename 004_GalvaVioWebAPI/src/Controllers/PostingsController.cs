/*
 * Exposes BSMPostedID through the generic DraradorBaseApiController base, adding only an empty
 * ValidateEntity override that checks nothing.
 */
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using NLog;
using System.Net.Http;
using System.Web.Http;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class PostingsController : DraradorBaseApiController<BSMPostedID>
    {
        protected override void ValidateEntity(BSMPostedID entity)
        {
            ;
        }
    }
}
