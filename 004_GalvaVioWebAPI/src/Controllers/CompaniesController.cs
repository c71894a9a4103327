/*
 * Serves two read-only company endpoints. Each action creates its own CompanyBLL, awaits one query
 * and returns the result as 200 OK, so requests share no state. On failure the exception goes to
 * NlogHelper.LoggerAccesor.Error with the label "API_Company", and the client receives only
 * ex.Message as a 400 Bad Request. The class-level Authentication attribute covers both actions.
 */
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace GalvaVio.WebAPI.Controllers
{
    /// <summary>
    /// This controller deals with the company level tasks and information
    /// </summary>
    [Authentication]
    public class CompaniesController : ApiController
    {
        /// <summary>
        /// Function to return all available companies to the current user
        /// </summary>
        /// <returns>All available companies</returns>
        [HttpGet]
        [Route("api/companies/GetCompanies")]
        public async Task<IHttpActionResult> GetCompanies()
        {
            try
            {
                CompanyBLL bll = new CompanyBLL();
                List<Company> companies = await bll.GetCompanies();
                return Ok(companies);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Company");
                return BadRequest(ex.Message);
            }
        }


        [HttpGet]
        [Route("api/companies/GetCurrentCompany")]
        public async Task<IHttpActionResult> GetCurrentCompany()
        {
            try
            {
                CompanyBLL bll = new CompanyBLL();
                // There is no null check here, so if GetCurrentCompany yields null the client gets
                // 200 with a null body instead of 404.
                Company company = await bll.GetCurrentCompany();
                return Ok(company);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Company");
                return BadRequest(ex.Message);
            }
        }
    }
}
