/*
 * Serves TaxCode entities through the authenticated base API controller and adds no validation
 * rules.
 */
using System.Linq.Expressions;
using System.Web.Http;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;

namespace GalvaVio.WebAPI.Controllers
{
	[Authentication]
    public class TaxCodesController: DraradorBaseApiController<TaxCode>
    {
        protected override void ValidateEntity(TaxCode entity)
        {
        }
    }
}
