/*
 * Exposes StockCategory through the shared base API controller and overrides its entity validation
 * with an empty body.
 */
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using System.Web.Http;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class StockCategoriesController : DraradorBaseApiController<StockCategory>
    {
        protected override void ValidateEntity(StockCategory entity)
        {
            return;
        }
    }
}
