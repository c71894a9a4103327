/*
 * Exposes warehouse bins, racks, pallets, bin stock, bin activity and warehouse billing over HTTP.
 * Each action creates a fresh business-layer object and awaits one call on it. It returns the
 * result with 200, or logs the exception and returns 400 with the exception message. No state is
 * shared between actions, so each request builds and drops its own BLL instances. Lookups use
 * either the BSM-prefixed BLL classes or WarehouseBinBLL. URLs come from the Route attributes, not
 * from the method names.
 */
using Galvavio.Common.DTO;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using GalvaVio.WebAPI.Helpers;
using GalvaVio.WebAPI.Providers;
using CoreBase.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Filters;

namespace GalvaVio.WebAPI.Controllers
{
    /// <summary>
    /// Every action in this controller sits under the Authentication attribute, which is applied
    /// once at class level.
    /// </summary>
    [Authentication]
    public class BinController :  DraradorBaseApiController<BSMWarehouseBin>
    {
        #region methods

        /// <summary>
        /// Bound to api/bins/GetBinHistory even though the method is named CheckBSMLocationCode,
        /// like the action further down. Web API selects actions by the Route attribute, so the two
        /// overloads do not clash, and binId is read from the query string.
        /// </summary>
        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetBinHistory")]
        public async Task<IHttpActionResult> CheckBSMLocationCode(long binId)
        {
            try
            {
                var result = await (new BSMWarehouseBinBLL()).GetBinHistory(binId);

                return Ok(result);
            }
            catch (Exception ex)
            {
                // Every action here follows this pattern. The exception is logged under a category
                // string, and only its Message goes back with HTTP 400, so failures inside the try
                // reach the client as 400 rather than 500.
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            } 
        }


        /// <summary>
        /// dateFrom and dateTo bind from the query string. The completed and outstanding flags go
        /// straight to the BLL, which decides how they combine.
        /// </summary>
        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetPalletHistory")]
        public async Task<IHttpActionResult> GetPalletHistory(DateTime dateFrom, DateTime dateTo, bool completed, bool outstanding)
        {
            try
            {
                var result = await (new BSMWarehousePalletBLL()).GetPalletHistory(dateFrom, dateTo, completed, outstanding);

                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Routed under api/warehouses rather than api/bins, though it lives in this controller.
        /// The billing list arrives in the request body because it is the action's complex
        /// parameter.
        /// </summary>
        [System.Web.Http.HttpPut, System.Web.Http.Route("api/warehouses/UpdateBilling")]
        public async Task<IHttpActionResult> UpdateBilling(List<WarehouseBillingDTO> billing)
        {
            try
            {
                // UpdateBilling has no result to relay, so success is an empty 200.
                await (new BSMWarehouseBLL()).UpdateBilling(billing);
                return Ok();
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "UpdateBilling");
                return BadRequest(ex.Message);
            }
        }


        #region GET methods
        /// <summary>
        /// Takes a location code plus warehouseID, so the rack BLL checks the code within one
        /// warehouse rather than across all of them.
        /// </summary>
        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/CheckBSMLocationCode")]
		public async Task<IHttpActionResult> CheckBSMLocationCode(string code, long warehouseID)
		{
			try
			{
				var result = await (new BSMWarehouseRackBLL()).CheckBSMLocationCode(code, warehouseID);

				return Ok(result);
			}
			catch (Exception ex)
			{
				NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
				return BadRequest(ex.Message);
			}
		}

	    [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetBSMPalletByIDAsync")]
	    public async Task<IHttpActionResult> GetBSMPalletByIDAsync(long id)
	    {
		    try
		    {
			    // The await completes inside the using block, so the BLL is disposed only after
			    // the query has finished.
			    using (var bll = new BSMWarehousePalletBLL())
			    {
				    // GetAll takes a predicate, and FirstOrDefaultAsync from System.Data.Entity
				    // runs the filtered query against the database. If no pallet has that ID, the
				    // response is 200 with a null body rather than 404.
				    var result = await bll.GetAll(x => x.ID == id).FirstOrDefaultAsync();

				    return Ok(result);
			    }
		    }
		    catch (Exception ex)
		    {
			    NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
			    return BadRequest(ex.Message);
		    }
	    }

	    /// <summary>
	    /// Queries BSMWarehouseBinStockBLL, so the result is a stock row keyed by bin ID, not the
	    /// bin itself.
	    /// </summary>
	    [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetByWarehouseBinID")]
	    public async Task<IHttpActionResult> GetByWarehouseBinID(long id)
	    {
		    try
		    {
			    using (var bll = new BSMWarehouseBinStockBLL())
				{
					// Rows flagged Deleted are skipped. With no ordering, if a bin has several
					// active stock rows, the one returned is whichever the database yields first.
					var result = await bll.GetAll(x => x.BSMWarehouseBinID == id && x.Deleted == false).FirstOrDefaultAsync();

				    return Ok(result);
			    }
		    }
		    catch (Exception ex)
		    {
			    NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
			    return BadRequest(ex.Message);
		    }
	    }

		[System.Web.Http.HttpPost, System.Web.Http.Route("api/bins/UpdatePallet")]
        public async Task<IHttpActionResult> UpdatePallet(BSMWarehousePallet entity)
        {
            try
            {
				using (var bll = new BSMWarehousePalletBLL())
				{
					// Whatever UpdatePallet returns is sent back unchanged. This action adds no
					// checks before handing the body-bound entity to the BLL.
					var result = await bll.UpdatePallet(entity);

					return Ok(result);
				}
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

		[System.Web.Http.HttpPost, System.Web.Http.Route("api/bins/DeletePallet")]
		public async Task<IHttpActionResult> DeletePallet(BSMWarehousePallet entity)
		{
			try
			{
				using (var bll = new BSMWarehousePalletBLL())
				{
					// Deletion is a POST that carries the whole pallet entity in the body, not a
					// DELETE with an ID.
					var result = await bll.DeletePallet(entity);

					return Ok(result);
				}
			}
			catch (Exception ex)
			{
				NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
				return BadRequest(ex.Message);
			}
		}

        /// <summary>
        /// Uses PUT, as does UpdateBinStock below, while the pallet, rack, bin and warehouse
        /// updates use POST. Clients must send the verb that matches each route.
        /// </summary>
        [System.Web.Http.HttpPut, System.Web.Http.Route("api/bins/UpdateBinActivity")]
        public async Task<IHttpActionResult> UpdateBinActivity(BSMWarehouseBinActivity entity)
		{
			try
            {
                using (var bll = new BSMWarehouseBinActivityBLL())
                {
                    var result = await bll.UpdateBinActivity(entity);

                    return Ok(result);
                }
            }
			catch (Exception ex)
            {
				NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
				return BadRequest(ex.Message);
			}
        }

		[System.Web.Http.HttpPut, System.Web.Http.Route("api/bins/UpdateBinStock")]
		public async Task<IHttpActionResult> UpdateBinStock(BSMWarehouseBinStock entity)
		{
			try
			{
				using (var bll = new BSMWarehouseBinStockBLL())
				{
					var result = await bll.UpdateBinStock(entity);

					return Ok(result);
				}
			}
			catch (Exception ex)
			{
				NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
				return BadRequest(ex.Message);
			}
		}

		[System.Web.Http.HttpPost, System.Web.Http.Route("api/bins/UpdateRack")]
        public async Task<IHttpActionResult> UpdateRack(BSMWarehouseRack entity)
        {
            try
            {
				using (var bll = new BSMWarehouseRackBLL())
				{
					var result = await bll.UpdateRack(entity);

					return Ok(result);
				}
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

		/// <summary>
		/// BSMWarehouseBin is also the type argument of this controller's base class, but this
		/// update goes through BSMWarehouseBinBLL directly.
		/// </summary>
		[System.Web.Http.HttpPost, System.Web.Http.Route("api/bins/UpdateBin")]
		public async Task<IHttpActionResult> UpdateBin(BSMWarehouseBin entity)
		{
			try
			{
				using (var bll = new BSMWarehouseBinBLL())
				{
					var result = await bll.UpdateBin(entity);

					return Ok(result);
				}
			}
			catch (Exception ex)
			{
				NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
				return BadRequest(ex.Message);
			}
		}

		/// <summary>
		/// Warehouse updates use the same BSMWarehouseBLL class as UpdateBilling above.
		/// </summary>
		[System.Web.Http.HttpPost, System.Web.Http.Route("api/bins/UpdateWarehouse")]
		public async Task<IHttpActionResult> UpdateWarehouse(BSMWarehouse entity)
		{
			try
			{
				using (var bll = new BSMWarehouseBLL())
				{
					var result = await bll.UpdateWarehouse(entity);

					return Ok(result);
				}
			}
			catch (Exception ex)
			{
				NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
				return BadRequest(ex.Message);
			}
		}

		/// <summary>
		/// Takes no paging or filter parameters and returns the view list as GetListAll produces
		/// it.
		/// </summary>
		[System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetWarehouseStockVw")]
		public async Task<IHttpActionResult> GetWarehouseStockVw()
		{
			try
			{
				var result = await (new BSMWarehouseStockVwBLL()).GetListAll();
				return Ok(result);
			}
			catch (Exception ex)
			{
				NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
				return BadRequest(ex.Message);
			}
		}

		[System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetWarehouses")]
		public async Task<IHttpActionResult> GetWarehouses()
		{
			try
			{
				var result = await (new BSMWarehouseBLL()).GetListAll();
				return Ok(result);
			}
			catch (Exception ex)
			{
				NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
				return BadRequest(ex.Message);
			}
		}


		/// <summary>
		/// These list actions take no parameters, so any filtering is left to each BLL's
		/// GetListAll.
		/// </summary>
		[System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetBins")]
        public async Task<IHttpActionResult> GetBins()
        {
            try
            {
                var result = await (new BSMWarehouseBinBLL()).GetListAll();
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetRacks")]
        public async Task<IHttpActionResult> GetRacks()
        {
            try
            {
                var result = await (new BSMWarehouseRackBLL()).GetListAll();
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetBinStock")]
        public async Task<IHttpActionResult> GetBinStock()
        {
            try
            {
                var result = await (new BSMWarehouseBinStockBLL()).GetListAll();
                return Ok(result);
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// From here on, lookups go through WarehouseBinBLL rather than the BSM-prefixed classes
        /// used above.
        /// </summary>
        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/CheckColumnCodeExists")]
        public async Task<IHttpActionResult> CheckColumnCodeExists(string colCode)
        {
            try
            {
                using (var bll = new WarehouseBinBLL())
                {
                    // The outcome of the existence check is returned as the response body for the
                    // client to test.
                    var result = await bll.CheckColumnCodeExists(colCode);
                    return Ok(result);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/CheckBinCodeExists")]
        public async Task<IHttpActionResult> CheckBinCodeExists(string locCode)
        {
            try
            {
                using (var bll = new WarehouseBinBLL())
                {
                    var result = await bll.CheckBinCodeExists(locCode);
                    return Ok(result);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

        [System.Web.Http.HttpPut, System.Web.Http.Route("api/bins/InsertBinActivity")]
        public async Task<IHttpActionResult> InsertBinActivity(BinActivityDTO activity)
        {
            try
            {
                using (var bll = new WarehouseBinBLL())
                {
                    // InsertBinActivity returns nothing, so the response echoes the same DTO
                    // instance that was passed in, carrying whatever the BLL set on it during the
                    // insert.
                    await bll.InsertBinActivity(activity);
                    return Ok(activity);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }
        
        /// <summary>
        /// colCode and level both bind from the query string. A missing or non-numeric level is
        /// handled by Web API binding before this try block runs.
        /// </summary>
        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetWarehouseBinByColumnAndLevel")]
        public async Task<IHttpActionResult> GetWarehouseBinByColumnAndLevel(string colCode, int level)
        {
            try
            {
                using (var bll = new WarehouseBinBLL())
                {
                    var result = await bll.GetWarehouseBinByColumnAndLevel(colCode, level);                    
                    return Ok(result);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }



        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetWarehouseBinByLocationCode")]
        public async Task<IHttpActionResult> GetWarehouseBinByLocationCode(string locationCode)
        {
            try
            {
                using (var bll = new WarehouseBinBLL())
                {
                    var result = await bll.GetWarehouseBinByLocationCode(locationCode);
                    return Ok(result);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetWarehouseBinByID")]
        public async Task<IHttpActionResult> GetWarehouseBinByID(long id)
        {
            try
            {
                using (var bll = new WarehouseBinBLL())
                {
                    var result = await bll.GetWarehouseBinByID(id);
                    return Ok(result);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// The single ID parameter is treated as a bin, pallet or stock key according to which BLL
        /// method the action calls. These actions only relay it.
        /// </summary>
        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetWarehouseBinStockByBinID")]
        public async Task<IHttpActionResult> GetWarehouseBinStockByBinID(long id)
        {
            try
            {
                using (var bll = new WarehouseBinBLL())
                {
                    var result = await bll.GetWarehouseBinStockByBinID(id);
                    return Ok(result);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

	    [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetWarehouseBinStockByPalletID")]
	    public async Task<IHttpActionResult> GetWarehouseBinStockByPalletID(long id)
	    {
		    try
		    {
			    using (var bll = new WarehouseBinBLL())
			    {
				    var result = await bll.GetWarehouseBinStockByPalletID(id);
				    return Ok(result);
			    }
		    }
		    catch (Exception ex)
		    {
			    NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
			    return BadRequest(ex.Message);
		    }
	    }

		/// <summary>
		/// The List variants pass a location code or bin ID to BLL methods that return a list, in
		/// contrast with GetWarehouseBinStockByBinID above.
		/// </summary>
		[System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetWarehouseBinStockListByLocationCode")]
        public async Task<IHttpActionResult> GetWarehouseBinStockListByLocationCode(string locationCode)
        {
            try
            {
                using (var bll = new WarehouseBinBLL())
                {
                    var result = await bll.GetWarehouseBinStockListByLocationCode(locationCode);
                    return Ok(result);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }
        
        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetWarehouseBinStockListByBinID")]
        public async Task<IHttpActionResult> GetWarehouseBinStockListByBinID(long id)
        {
            try
            {
                using (var bll = new WarehouseBinBLL())
                {
                    var result = await bll.GetWarehouseBinStockListByBinID(id);
                    return Ok(result);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

        [System.Web.Http.HttpGet, System.Web.Http.Route("api/bins/GetWarehouseBinStockByStockID")]
        public async Task<IHttpActionResult> GetWarehouseBinStockByStockID(long id)
        {
            try
            {
                using (var bll = new WarehouseBinBLL())
                {
                    var result = await bll.GetWarehouseBinStockByStockID(id);
                    return Ok(result);
                }
            }
            catch (Exception ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API_Bins");
                return BadRequest(ex.Message);
            }
        }

        #endregion
        #endregion methods

        /// <summary>
        /// Empty override of the base hook, so this controller applies no checks of its own to
        /// BSMWarehouseBin entities.
        /// </summary>
        protected override void ValidateEntity(BSMWarehouseBin entity)
        {
        }
    }
}
