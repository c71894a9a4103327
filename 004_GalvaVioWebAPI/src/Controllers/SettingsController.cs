/*
 * Serves server settings and lookup lists. It reads settings through BSMSettingBLL, passes a
 * BSMSetting from the request body back to it for update, reports the server clock, and lists tax
 * and nominal codes. Each action builds its own BLL, returns the result as a 200, and on failure
 * logs and returns a 400 carrying the exception message.
 */
namespace GalvaVio.WebAPI.Controllers
{
    using Galvavio.Data.Core.BLL;
    using Galvavio.Data.Core.Helpers;
    using System;
    using System.Threading.Tasks;
    using System.Web.Http;

    [Authentication]
    public class SettingsController : ApiController
    {
        [HttpGet]
        [Route("api/settings")]
        public async Task<IHttpActionResult> GetServerSettings()
        {
            try
            {
                var res = await new BSMSettingBLL().GetAsync();
                return Ok(res);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Settings.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/settings/IncrementNextBarcodeNumber")]
        public async Task<IHttpActionResult> IncrementNextBarcodeNumber()
        {
            try
            {
                // This is a GET, yet each request calls IncrementNextBarcodeNumber again, so a
                // repeated or retried request repeats the call. The returned value is the 200
                // body.
                var res = await new BSMSettingBLL().IncrementNextBarcodeNumber();
                return Ok(res);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Settings.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpPut]
        [Route("api/settings/updatesettings")]
        public async Task<IHttpActionResult> updatesettings(Galvavio.Data.Core.DAL.BSMSetting setting)
        {
            try
            {
                // setting is bound from the request body as the DAL BSMSetting type, and whatever
                // UpdateSettings returns is sent back as the 200 body.
                var num = await new BSMSettingBLL().UpdateSettings(setting);
                return Ok(num);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Settings.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/settings/mineerror")]
        public async Task<IHttpActionResult> GetLastMineError()
        {
            try
            {
                var res = await new BSMSettingBLL().GetLastMineSetting();
                return Ok(res);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Settings.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/settings/serverdatetime")]
        public IHttpActionResult GetServerDateTimeAsync()
        {
            try
            {
                // This action is synchronous despite its name. It returns DateTime.Now, which is
                // the server's local time, not UTC.
                return Ok(DateTime.Now);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Settings.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/settings/GetTaxCodes")]
        public async Task<IHttpActionResult> GetTaxCodes()
        {
            try
            {
                // The using block disposes the TaxCodeBLL on every exit: the early NotFound
                // return, the Ok return, and when GetListAll throws. Disposal happens before the
                // catch runs.
                using (TaxCodeBLL bll = new TaxCodeBLL())
                {
                    var list = await bll.GetListAll();

                    if (list == null)
                    {
                        return NotFound();
                    }

                    return Ok(list);
                }
            }
            catch (Exception ex)
            {
                // Logged under the literal "API-WEB" filter name, not the API_Settings enum value
                // used by the other actions in this controller.
                NlogHelper.LoggerAccesor.Error(ex, "API-WEB");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/settings/GetNominalCodes")]
        public async Task<IHttpActionResult> GetNominalCodes()
        {
            try
            {
                using (NominalCodeBLL bll = new NominalCodeBLL())
                {
                    // Same shape as GetTaxCodes: a null list gives a 404, any other result a 200,
                    // and the NominalCodeBLL is disposed on every path.
                    var list = await bll.GetListAll();

                    if (list == null)
                    {
                        return NotFound();
                    }

                    return Ok(list);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-WEB");
                return BadRequest(ex.Message);
            }
        }
    }
}
