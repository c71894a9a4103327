/*
 * Publishes project data and shift operations over HTTP on top of the generic
 * DraradorBaseApiController for Project. Six GET actions return whole lists from Project,
 * ProjectCostCode and ProjectResource and from their z-prefixed counterparts. The shift actions
 * save, delete and post BSMShift data and list the BSMShiftVw view, each through a fresh
 * BSMShiftBLL. Every action builds a new BLL per request, awaits one call and wraps the result in
 * 200 OK. Any exception is logged under "API_Project" and returned as a 400 carrying ex.Message.
 */
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using NLog;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class ProjectsController : DraradorBaseApiController<Project>
    {
        [HttpGet]
        [Route("api/project/GetAllProjects")]
        public async Task<IHttpActionResult> GetAllProjects()
        {
            try
            {
                ProjectBLL bll = new ProjectBLL();
                // No null check follows, so an empty table arrives as [] with 200 and a null
                // result as 200 with a null body; the five list actions below behave the same way.
                List<Project> projects = await bll.GetListAll();
                return Ok(projects);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Project");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/project/GetAllProjectCostCodes")]
        public async Task<IHttpActionResult> GetAllProjectCostCodes()
        {
            try
            {
                ProjectCostCodeBLL bll = new ProjectCostCodeBLL();
                List<ProjectCostCode> costCodes = await bll.GetListAll();
                return Ok(costCodes);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Project");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/project/GetAllProjectResources")]
        public async Task<IHttpActionResult> GetAllProjectResources()
        {
            try
            {
                ProjectResourceBLL bll = new ProjectResourceBLL();
                List<ProjectResource> resources = await bll.GetListAll();
                return Ok(resources);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Project");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/project/GetAllzProjects")]
        public async Task<IHttpActionResult> GetAllzProjects()
        {
            try
            {
                ZProjectBLL bll = new ZProjectBLL();
                List<zProject> zProjects = await bll.GetListAll();
                return Ok(zProjects);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Project");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/project/GetAllzProjectCostCodes")]
        public async Task<IHttpActionResult> GetAllzProjectCostCodes()
        {
            try
            {
                ZProjectCostCodeBLL bll = new ZProjectCostCodeBLL();
                List<zProjectCostCode> zCostCodes = await bll.GetListAll();
                return Ok(zCostCodes);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Project");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/project/GetAllzProjectResources")]
        public async Task<IHttpActionResult> GetAllzProjectResources()
        {
            try
            {
                ZProjectResourceBLL bll = new ZProjectResourceBLL();
                List<zProjectResource> zResources = await bll.GetListAll();
                return Ok(zResources);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Project");
                return BadRequest(ex.Message);
            }
        }

        [HttpPut]
        [Route("api/project/SaveShift")]
        public async Task<IHttpActionResult> SaveShift(BSMShift shift)
        {
            try
            {
                // The shift is bound from the request body, since Web API reads complex types from
                // there by default, and whatever Save returns is echoed back as the response
                // content.
                var result = await new BSMShiftBLL().Save(shift);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Project");
                return BadRequest(ex.Message);
            }
        }
        /// <summary>
        /// This action shares the SaveShift method name with the action above, and the distinct
        /// attribute routes keep the two apart. shiftID is a simple type, so it binds from the
        /// query string: api/project/DeleteShift?shiftID=7 passes 7 to Delete.
        /// </summary>
        [HttpPut]
        [Route("api/project/DeleteShift")]
        public async Task<IHttpActionResult> SaveShift(long shiftID)
        {
            try
            {
                var result = await new BSMShiftBLL().Delete(shiftID);
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Project");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// The shift list binds from the request body, while [FromUri] builds the User from
        /// query-string values. A client therefore sends the shifts as the body and the user's
        /// properties as query-string parameters.
        /// </summary>
        [HttpPut]
        [Route("api/project/PostShiftList")]
        public async Task<IHttpActionResult> PostShiftList(List<BSMShiftVw> shifts, [FromUri] User user)
        {
            try
            {
                await new BSMShiftBLL().PostShiftList(shifts, user);
                // Success returns 200 with no content because PostShiftList yields no value to
                // pass on.
                return Ok();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Project");
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("api/project/GetBSMShiftVw")]
        public async Task<IHttpActionResult> GetBSMShiftVw()
        {
            try
            {
                BSMShiftBLL bll = new BSMShiftBLL();
                List<BSMShiftVw> shifts = await bll.GetVwListAll();
                return Ok(shifts);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Project");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Overrides the base hook with an empty statement, so Project entities pass through here
        /// with no checks.
        /// </summary>
        protected override void ValidateEntity(Project entity)
        {
            ;
        }
    }
}
