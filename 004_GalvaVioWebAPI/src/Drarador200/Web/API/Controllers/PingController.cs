/*
 * Liveness check: GET api/ping answers 200 with true, and any exception is logged through NLog and
 * returned as a 400 carrying its message.
 */
using Galvavio.Data.Core.Helpers;
using System;
using System.Threading.Tasks;
using System.Web.Http;

namespace Drarador200.Web.API.Controllers
{
    public class PingController : ApiController
    {
        [HttpGet]
        [Route("api/ping")]
        public async Task<IHttpActionResult> Get()
        {
            try
            {
                return Ok(true);
            }
            catch (Exception x)
            {
                NlogHelper.LoggerAccesor.Error(x, "API", null);
                return BadRequest(x.Message);
            }
        }
    }
}
