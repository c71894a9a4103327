/*
 * Serves web activity and web user data over authenticated HTTP routes. Two GET actions read
 * lists, one PUT updates a web user and another PUT deletes an activity identified by a view row.
 * Each action creates its own business-layer object inside a using block, so it is disposed once
 * the action returns, and requests share no state. Any exception is logged with the "API-wEB" tag
 * and turned into a 400 response that carries only the exception message.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using System.Data.Entity.Core;
using Swashbuckle.Swagger.Annotations;
using GalvaVio.WebAPI.Models;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class WebController : DraradorBaseApiController<BSMWebActivity>
    {

        #region URLs

        /// <summary>
        /// To get the all list from view.
        /// </summary>
        [HttpGet]
        [Route("api/web/GetAllWebActivity")]
        public async Task<IHttpActionResult> GetAllWebActivity()
        {
            try
            {
                using (var bll = new WebActivityVwBLL())
                {
                    // ToListAsync runs inside the using block, so the query executes before the
                    // business-layer object is disposed.
                    var entities = await bll.GetAll().ToListAsync();

                    if (entities == null)
                    {
                        return NotFound();
                    }
                    return Ok(entities);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-wEB");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To get the all list for web.
        /// </summary>
        [HttpGet]
        [Route("api/web/GetListAllWebUser")]
        public async Task<IHttpActionResult> GetListAllWebUser()
        {
            try
            {
                using (var userBLL = new WebUserBLL())
                {
                    var entities = await userBLL.GetListAllWebUser();

                    // A null result becomes a 404, while an empty list is still returned as a 200
                    // with an empty array.
                    if (entities == null)
                    {
                        return NotFound();
                    }
                    return Ok(entities);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-wEB");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// To update the web user
        /// </summary>
        /// <param name="entity">The web user to update.</param>
        [HttpPut]
        [Route("api/web/UpdateWebUser")]
        public async Task<IHttpActionResult> UpdateWebUser(BSMWebUser entity)
        {
            try
            {
                using (var bll = new WebUserBLL())
                {
                    // The entity bound from the request body goes unchanged to Update, and
                    // whatever Update returns is sent back as the response body.
                    var updobj = bll.Update(entity);
                    return Ok(updobj);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-wEB");

                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Delete a activity item.
        /// </summary>
        [HttpPut]
        [Route("api/web/DeleteFromView")]
        public async Task<IHttpActionResult> DeleteFromView(BSMWebActivityVw entity)
        {
            try
            {
                using (var bll = new WebActivityBLL())
                {
                    // The view row is handed to the business layer, and the boolean it reports is
                    // returned in the 200 body, so a false result still comes back with status
                    // 200.
                    bool delobj = await bll.DeleteFromView(entity);
                    return Ok(delobj);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API-wEB");
                return BadRequest(ex.Message);
            }
        }

        #endregion

        #region Private Methods
        protected override void ValidateEntity(BSMWebActivity entity)
        {

        }
        #endregion
    }
}
