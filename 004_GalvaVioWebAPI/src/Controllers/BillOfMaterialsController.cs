/*
 * Serves bill-of-materials calculations over HTTP by creating a BillOfMaterialsBLL for each
 * request and returning its result. Failures are logged under one shared tag and their message is
 * returned as a 400. The base class's generic CRUD actions are inherited, but its validation hook
 * rejects every entity.
 */
using Galvavio.Common.Constants;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;

namespace GalvaVio.WebAPI.Controllers
{
    [Authentication]
    public class BillOfMaterialsController : DraradorBaseApiController<BillOfMaterials>
    {
        [HttpGet]
        [Route("api/billofmaterials/GetFinishedItemPotential")]
        public async Task<IHttpActionResult> GetFinishedItemPotential(string batchRef, string stockCode)
        {
            try
            {
                // The finished-item potential for the batch reference and stock code comes back as
                // a double from the BLL.
                double bomPotential = await new BillOfMaterialsBLL().GetFinishedItemPotential(batchRef, stockCode);
                return Ok(bomPotential);
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "API");
                return BadRequest(e.Message);
            }
        }


        [HttpGet]
        [Route("api/billofmaterials/GetActiveQtysByFinishedGoodCode")]
        public async Task<IHttpActionResult> GetActiveQtysByFinishedGoodCode(string batchRef, string stockCode, decimal qtyRequired)
        {
            try
            {
                // qtyRequired is bound from the query string alongside the two codes, and the BLL
                // returns the component list as DTOs.
                List<BillOfMaterialsDTO> bomList = await new BillOfMaterialsBLL().GetActiveQtysByFinishedGoodCode(batchRef, stockCode, qtyRequired);
                return Ok(bomList);
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "API");
                return BadRequest(e.Message);
            }
        }

        [HttpPost]
        [Route("api/billofmaterials/InsertDetectedWords")]
        public async Task<IHttpActionResult> InsertDetectedWords(List<string> detected)
        {
            try
            {
                // The word list is read from the JSON request body, and the response carries the
                // words the BLL reports as saved.
                List<string> savedWords = await new BillOfMaterialsBLL().InsertDetectedWords(detected);
                return Ok(savedWords);
            }
            catch (Exception e)
            {
                NlogHelper.LoggerAccesor.Error(e, "API");
                return BadRequest(e.Message);
            }
        }
    

        protected override void ValidateEntity(BillOfMaterials entity)
        {
            // Both Put and Post catch only ValidationException, so reaching this hook makes every
            // inherited Put or Post throw NotSupportedException instead of returning a 400.
            throw new NotSupportedException();
        }
    }
}
