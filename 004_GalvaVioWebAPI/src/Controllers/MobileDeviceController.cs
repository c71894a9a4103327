/*
 * Serves mobile device records over HTTP: listing, lookup by device id, a count check, insert,
 * update and delete, each handed to a new BSMMobileDeviceBLL per request. Device bodies on POST
 * and PUT come from the request body, and the device id comes from the URL path. Delete and update
 * map ObjectNotFoundException to 404 without logging it; every other exception is logged under
 * "API_Mobile" and returned as a 400 carrying the exception message.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using System.Web.Http;

using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using System.Data.Entity.Core;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class MobileDeviceController : ApiController
    {
        [HttpGet]
        [Route("api/mobiledevice/GetListVwAll")]
        public async Task<IHttpActionResult> GetListVwAll()
        {
            try
            {              
                // The list is typed explicitly as BSMMobileDeviceVw rows, so a change to the BLL's
                // return type shows up here at compile time.
                List<BSMMobileDeviceVw> result = await new BSMMobileDeviceBLL().GetListVwAll();
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Mobile");
                return BadRequest(ex.Message);
            }

        }


        /// <summary>
        /// Deletion uses PUT rather than DELETE and takes the whole view entity from the body
        /// instead of an id.
        /// </summary>
        [HttpPut]
        [Route("api/mobiledevice/Delete")]
        public async Task<IHttpActionResult> Delete(BSMMobileDeviceVw entity)
        {
            try
            {             
                var result = await new BSMMobileDeviceBLL().Delete(entity);
                return Ok(result);
            }
            catch (ObjectNotFoundException)
            {
                // A missing record becomes a 404 and is not logged; this catch must stay before
                // the general one, because C# rejects a catch placed after one that already covers
                // its type.
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Mobile");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// The {deviceId} segment binds to the string parameter. There is no not-found branch, so
        /// an ObjectNotFoundException thrown here becomes a 400, not a 404.
        /// </summary>
        [HttpGet]
        [Route("api/mobiledevice/{deviceId}")]
        public async Task<IHttpActionResult> GetByDeviceId(string deviceId)
        {
            try
            {
                var result = await new BSMMobileDeviceBLL().GetByIdAsync(deviceId);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Mobile");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Under attribute routing precedence, the literal countreached segment ranks ahead of the
        /// {deviceId} template, so this path is not read as a device id.
        /// </summary>
        [HttpGet]
        [Route("api/mobiledevice/countreached")]
        public async Task<IHttpActionResult> GetMobileDevicesCountReached()
        {
            try
            {
                var result = await new BSMMobileDeviceBLL().HasMobileDevicesCountBeenReached();
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Mobile");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// POST inserts and PUT on the same route updates; only the update maps
        /// ObjectNotFoundException to 404.
        /// </summary>
        [HttpPost]
        [Route("api/mobiledevice")]
        public async Task<IHttpActionResult> PostMobileDevice(BSMMobileDevice device)
        {
            try
            {
                var result = await new BSMMobileDeviceBLL().InsertAsync(device);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Mobile");
                return BadRequest(ex.Message);
            }
                 
        }

        [HttpPut]
        [Route("api/mobiledevice")]
        public async Task<IHttpActionResult> PutMobileDevice(BSMMobileDevice device)
        {
            try
            {    
                var result = await new BSMMobileDeviceBLL().UpdateAsync(device);
                return Ok(result);
            }
            catch (ObjectNotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Mobile");
                return BadRequest(ex.Message);
            }
        }
    }
}
