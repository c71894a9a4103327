/*
 * Serves TranType entities through the authenticated base API controller and adds no validation
 * rules.
 */
using System.Web.Http;
using Galvavio.Data.Core.DAL;

namespace GalvaVio.WebAPI.Controllers
{
	[Authentication]
    public class TransactionTypesController : DraradorBaseApiController<TranType>
    {
        protected override void ValidateEntity(TranType entity)
        {
        }
    }
}
