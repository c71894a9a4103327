/*
 * Wraps warehouse pallet and bin operations in HTTP actions. Each action creates a new PalletBLL
 * for the request and awaits one call on it. Read actions take their keys from the query string
 * and return the BLL's result as a 200, or, on any exception, log under the API_Pallet filter and
 * return a 400 with the exception message. The insert and update actions take a DTO from the
 * request body and send back no content when they succeed. The controller holds no fields, so no
 * state is shared between requests.
 */
namespace GalvaVio.WebAPI.Controllers
{
    using Galvavio.Common.DTO;
    using Galvavio.Data.Core.Helpers;
    using GalvaVio.Core.BLL;
    using System;
    using System.Threading.Tasks;
    using System.Web.Http;

    /// <summary>
    /// Pallet actions log under the pallet filter. The three write actions return no result, so
    /// failures there are logged and rethrown, and the caller gets an error status.
    /// </summary>
    [Authentication]
    public class PalletController : ApiController
    {
        [HttpGet]
        [Route("api/pallet/CheckUniqueID")]
        public async Task<IHttpActionResult> CheckUniqueID(string uniqueID)
        {
            try
            {
                // Whatever CheckUniqueID returns is passed to Ok unchanged; this action adds no
                // interpretation of its own.
                var res = await new PalletBLL().CheckUniqueID(uniqueID);
                return Ok(res);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Pallet.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/pallet/GetPalletByUniqueID")]
        public async Task<IHttpActionResult> GetPalletByUniqueID(string uniqueID)
        {
            try
            {
                var res = await new PalletBLL().GetPalletByUniqueID(uniqueID);
                return Ok(res);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Pallet.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/pallet/GetDeletedPalletByUniqueID")]
        public async Task<IHttpActionResult> GetDeletedPalletByUniqueID(string uniqueID)
        {
            try
            {
                // Takes the same uniqueID query key as GetPalletByUniqueID but calls a separate
                // BLL method, so the caller chooses between the deleted and live lookups.
                var res = await new PalletBLL().GetDeletedPalletByUniqueID(uniqueID);
                return Ok(res);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Pallet.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/pallet/GetPalletByID")]
        public async Task<IHttpActionResult> GetPalletByID(long id)
        {
            try
            {
                var res = await new PalletBLL().GetPalletByID(id);
                return Ok(res);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Pallet.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/pallet/GetPalletByBinID")]
        public async Task<IHttpActionResult> GetPalletByBinID(long id)
        {
            try
            {
                // The bin key arrives in a parameter named id, so the query string is ?id=..., the
                // same key name GetPalletByID uses for a pallet ID.
                var res = await new PalletBLL().GetPalletByBinID(id);
                return Ok(res);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Pallet.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/pallet/GetBinByLocationCode")]
        public async Task<IHttpActionResult> GetBinByLocationCode(string locationCode)
        {
            try
            {
                var res = await new PalletBLL().GetBinByLocationCode(locationCode);
                return Ok(res);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Pallet.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpPut]
        [Route("api/pallet/UpdatePalletOut")]
        public async Task UpdatePalletOut(WarehousePalletDTO pallet)
        {
            try
            {
                // WarehousePalletDTO is a complex type, so it is read from the request body, and
                // it is null if the body is missing. An async action that returns a plain Task
                // answers 204 No Content on success.
                await new PalletBLL().UpdatePalletOut(pallet);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Pallet.ToString());
                // Using throw; rather than throw ex; keeps the original stack trace. The exception
                // then carries on into the Web API pipeline after logging instead of becoming a
                // 400 like the read actions.
                throw;
            }
        }

        [HttpPut]
        [Route("api/pallet/UpdatePalletLocation")]
        public async Task UpdatePalletLocation(PalletLocationDTO palletLocation)
        {
            try
            {
                // PalletLocationDTO is bound from the body, in the same way as the pallet in
                // UpdatePalletOut, and the action returns nothing on success.
                await new PalletBLL().UpdatePalletLocation(palletLocation);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Pallet.ToString());
                throw;
            }
        }

        [HttpPost]
        [Route("api/pallet/InsertPallet")]
        public async Task InsertPallet(WarehousePalletDTO pallet)
        {
            try
            {
                // Takes the same WarehousePalletDTO as UpdatePalletOut but sends it to
                // InsertPallet under a POST. No key or result is returned to the caller.
                await new PalletBLL().InsertPallet(pallet);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Pallet.ToString());
                throw;
            }
        }

        [HttpGet]
        [Route("api/pallet/GetLevelCountByCode")]
        public async Task<IHttpActionResult> GetLevelCountByCode(string colCode)
        {
            try
            {
                // The query key is colCode here but columnCode in CheckStockInBins, because each
                // key must match its own parameter name.
                var res = await new PalletBLL().GetLevelCountByCode(colCode);
                return Ok(res);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Pallet.ToString());
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/pallet/CheckStockInBins")]
        public async Task<IHttpActionResult> CheckStockInBins(string columnCode, int binLevel, string locCode = null)
        {
            try
            {
                // Because locCode defaults to null, callers may leave it off, as in
                // ?columnCode=A&binLevel=2, and null is then passed to CheckStockInBins.
                // columnCode and binLevel have no defaults.
                var res = await new PalletBLL().CheckStockInBins(columnCode, binLevel, locCode);
                return Ok(res);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, Enumerations.NLogFilter.API_Pallet.ToString());
                return BadRequest(ex.Message);
            }
        }
    }
}
