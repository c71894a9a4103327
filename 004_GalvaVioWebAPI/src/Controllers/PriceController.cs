/*
 * Exposes two price lookups over HTTP GET, one keyed by account reference and stock code, the
 * other by numeric customer and stock IDs. Both pass quantity and the additional discount straight
 * to PriceBLL and return its result with 200, or log the exception and return 400 with its
 * message.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Filters;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using GalvaVio.WebAPI.Helpers;
using GalvaVio.WebAPI.Providers;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class PriceController : ApiController
    {
		#region methods

		#region GET methods


		[HttpGet, Route("api/price/GetBestPrice")]
		public async Task<IHttpActionResult> GetBestPrice(string accountRef, string stockCode, decimal quantity, decimal additionalDiscount)
		{
			try
			{
				var result = await new PriceBLL().GetBestPrice(accountRef, stockCode, quantity, additionalDiscount);

				return Ok(result);
			}
			catch (Exception ex)
			{
				// Errors are logged under the API_Invoice category, not a price-specific one, so
				// price failures appear there in the logs.
				NlogHelper.LoggerAccesor.Error(ex, "API_Invoice");
				return BadRequest(ex.Message);
			}
		}


		[HttpGet, Route("api/price/GetBestPriceByID")]
		public async Task<IHttpActionResult> GetBestPriceByID(long customerID, long stockID, decimal quantity, decimal additionalDiscount)
		{
			try
			{
				var result = await new PriceBLL().GetBestPriceByID(customerID, stockID, quantity, additionalDiscount);

				return Ok(result);
			}
			catch (Exception ex)
			{
				NlogHelper.LoggerAccesor.Error(ex, "API_Invoice");
				return BadRequest(ex.Message);
			}
		}


		#endregion GET methods

		#endregion methods
	}
}
