/*
 * Exposes HTTP endpoints that read, save and delete report layout groups and reports by passing
 * each request to BSMLayoutGroupBLL or BSMReportBLL. Every action creates a new BLL object for the
 * call, so the controller holds no state between requests. Some reads build their own query on
 * GetAll() with Entity Framework's FirstOrDefaultAsync, while others call a named BLL method. Each
 * action uses the same try/catch: any exception is logged under "API_Report" and returned as 400
 * Bad Request with the exception message, while a missing record still gives 200 with a null body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.ReportEntities;
using System.Data.Entity;
using static Galvavio.Data.Core.Helpers.NlogHelper;

namespace GalvaVio.WebAPI.Controllers
{
    /// <summary>
    /// The Authentication attribute sits on the class, so it applies to every action below,
    /// including the save and delete endpoints.
    /// </summary>
    [Authentication]
    public class ReportController : ApiController
    {
        #region ReportLayout

        /// <summary>
        /// Picks the first layout group with IsDefaultLayout set. There is no OrderBy, so the
        /// database decides which one comes back when several are flagged, and when none is flagged
        /// the client gets 200 with null.
        /// </summary>
        [HttpGet]
        [Route("api/report/GetDefaultLayoutGroup")]
        public async Task<IHttpActionResult> GetDefaultLayoutGroup()
        {
            try
            {
                BSMLayoutGroup data = await new BSMLayoutGroupBLL().GetAll().FirstOrDefaultAsync(x => x.IsDefaultLayout);
                return Ok(data);
            }
            catch (Exception ex)
            {
                // The log call runs before the response is built, so the full exception is
                // recorded under API_Report and not only its message.
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Here the ID filter goes into the GetAll overload and not into FirstOrDefaultAsync. An
        /// unknown id gives 200 with null.
        /// </summary>
        [HttpGet]
        [Route("api/report/GetLayoutGroupByID")]
        public async Task<IHttpActionResult> GetLayoutGroupByID(long id)
        {
            try
            {
                BSMLayoutGroup data = await new BSMLayoutGroupBLL().GetAll(x => x.ID == id).FirstOrDefaultAsync();
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// The layout-group list comes from the BLL's GetLayoutListAll and not from a query built
        /// here.
        /// </summary>
        [HttpGet]
        [Route("api/report/GetLayoutListAll")]
        public async Task<IHttpActionResult> GetLayoutListAll()
        {
            try
            {
                List<BSMLayoutGroup> data = await new BSMLayoutGroupBLL().GetLayoutListAll();
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// layoutGroupId is nullable, so a name can be checked without a group id. The BLL's bool
        /// is returned unchanged, and its meaning is decided there.
        /// </summary>
        [HttpGet]
        [Route("api/report/DuplicateBSMLayoutGroupName")]
        public async Task<IHttpActionResult> DuplicateBSMLayoutGroupName(long? layoutGroupId, string name)
        {
            try
            {
                bool response = await new BSMLayoutGroupBLL().DuplicateBSMLayoutGroupName(layoutGroupId, name);
                return Ok(response);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/report/GetLayoutByName")]
        public async Task<IHttpActionResult> GetLayoutByName(string reportName, long layoutGroupID)
        {
            try
            {
                // When no report matches both the name and the group, the client gets 200 with null.
                BSMReport data = await new BSMReportBLL().GetAll().FirstOrDefaultAsync(x => x.ReportName == reportName && x.LayoutGroupID == layoutGroupID);
                // Only the ReportLayout property goes back, not the whole BSMReport entity.
                return Ok(data?.ReportLayout);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }
        }
        #endregion


        #region Report

        /// <summary>
        /// Despite its name, this filters by report type and layout group, not by the report's own
        /// key. GetReportByID is the action that takes that key.
        /// </summary>
        [HttpGet]
        [Route("api/report/GetByID")]
        public async Task<IHttpActionResult> GetByID(int reportTypeID, long layoutGroupID)
        {
            try
            {
                BSMReport data = await new BSMReportBLL().GetAll().FirstOrDefaultAsync(x => x.ReportTypeID == reportTypeID && x.LayoutGroupID == layoutGroupID);
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/report/GetByName")]
        public async Task<IHttpActionResult> GetByName(string reportName, long layoutGroupID)
        {
            try
            {
                BSMReport data = await new BSMReportBLL().GetByName(reportName, layoutGroupID);
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/report/GetReportByID")]
        public async Task<IHttpActionResult> GetReportByID(long id)
        {
            try
            {
                BSMReport data = await new BSMReportBLL().GetReportByID(id);
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/report/GetListAll")]
        public async Task<IHttpActionResult> GetListAll()
        {
            try
            {
                List<BSMReport> data = await new BSMReportBLL().GetListAll();
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Returns BSMReportVwDTO objects from the BLL instead of BSMReport entities, so the
        /// response shape differs from GetListAll.
        /// </summary>
        [HttpGet]
        [Route("api/report/GetVwListAll")]
        public async Task<IHttpActionResult> GetVwListAll()
        {
            try
            {
                List<BSMReportVwDTO> data = await new BSMReportBLL().GetVwListAll();
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/report/GetListByLayoutGroupID")]
        public async Task<IHttpActionResult> GetListByLayoutGroupID(long layoutGroupID)
        {
            try
            {
                List<BSMReport> data = await new BSMReportBLL().GetListByLayoutGroupID(layoutGroupID);
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Takes the report from the body of a PUT and returns whatever entity SaveReport hands
        /// back, not the object that was posted.
        /// </summary>
        [HttpPut]
        [Route("api/report/SaveReport")]
        public async Task<IHttpActionResult> SaveReport(BSMReport report)
        {
            try
            {
                BSMReport data = await new BSMReportBLL().SaveReport(report);
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                // As the read actions, write actions return only ex.Message, so details from the
                // inner exception are logged but not sent to the client.
                return BadRequest(ex.Message);
            }

        }

        /// <summary>
        /// InsertLayout and SaveLayout both call the same Save method, so the two routes behave
        /// alike. Whether a call inserts or updates is left to the BLL.
        /// </summary>
        [HttpPost]
        [Route("api/report/InsertLayout")]
        public async Task<IHttpActionResult> InsertLayout(BSMLayoutGroup entity)
        {
            try
            {
                BSMLayoutGroup data = await new BSMLayoutGroupBLL().Save(entity);
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }

        }

        [HttpPost]
        [Route("api/report/SaveLayout")]
        public async Task<IHttpActionResult> SaveLayout(BSMLayoutGroup entity)
        {
            try
            {
                BSMLayoutGroup data = await new BSMLayoutGroupBLL().Save(entity);
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }

        }

        /// <summary>
        /// Deletion goes over PUT with the full entity in the request body, not an id in the URL.
        /// The bool from DeleteLayout is sent back unchanged.
        /// </summary>
        [HttpPut]
        [Route("api/report/DeleteLayout")]
        public async Task<IHttpActionResult> DeleteLayout(BSMLayoutGroup entity)
        {
            try
            {
                bool data = await new BSMLayoutGroupBLL().DeleteLayout(entity);
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }

        }

        /// <summary>
        /// Follows the same pattern as DeleteLayout, for a report entity.
        /// </summary>
        [HttpPut]
        [Route("api/report/DeleteReport")]
        public async Task<IHttpActionResult> DeleteReport(BSMReport entity)
        {
            try
            {
                bool data = await new BSMReportBLL().DeleteReport(entity);
                return Ok(data);
            }
            catch (Exception ex)
            {
                LoggerAccesor.Error(ex, "API_Report");
                return BadRequest(ex.Message);
            }

        }



        #endregion


    }
}
