/*
 * Exposes an authenticated endpoint whose Get action always returns true.
 */
using System.Web.Http;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class TestController : ApiController
    {
        public bool Get() { return true; }
    }
}
