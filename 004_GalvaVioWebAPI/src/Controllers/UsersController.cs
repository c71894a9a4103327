/*
 * Serves user listing, user updates, a PIN lookup and the current company, and defines the rules a
 * User must meet. Each action uses the same try/catch, which logs the exception under "API-Users"
 * and returns its message as a 400. UpdateUser, Post and GetCurrentCompany create their BLL in a
 * using block, so it is disposed when the action ends.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core;
using Galvavio.Data.Core.BLL;
using Galvavio.Global;
using System.Linq.Expressions;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.Helpers;
using CoreBase.Validation;

namespace GalvaVio.WebAPI.Controllers
{
	[Authentication]
    public class UsersController : DraradorBaseApiController<User>
	{
		[HttpGet]
		[Route("api/Users/GetVwListAll")]
		public async System.Threading.Tasks.Task<IHttpActionResult> GetVwListAll()
		{
			try
			{
				var result = await new UserBLL().GetVwListAll();
				return Ok(result);
			}
			catch (Exception exception)
			{
				NlogHelper.LoggerAccesor.Error(exception, "API-Users");
				return BadRequest(exception.Message);
			}
		}

		[HttpGet]
		[Route("api/Users/GetAll")]
		public async System.Threading.Tasks.Task<IHttpActionResult> GetAll()
		{
			try
			{
				var result = await new UserBLL().GetAll().ToListAsync();
				if (result == null)
				{
					return NotFound();
				}
				return Ok(result);
			}
			catch (Exception exception)
			{
				NlogHelper.LoggerAccesor.Error(exception, "API-Users");
				return BadRequest(exception.Message);
			}
		}

		[HttpPut]
		[Route("api/Users/UpdateUser")]
		public async System.Threading.Tasks.Task<IHttpActionResult> UpdateUser(User entity)
		{
			try
			{
				// The using block disposes the BLL even when return Ok exits from inside it.
				using (UserBLL bllUser = new UserBLL())
				{
					var result = await bllUser.UpdateUser(entity);
					return Ok(result);
				}
			}
			catch (Exception exception)
			{
				NlogHelper.LoggerAccesor.Error(exception, "API-Users");
				return this.BadRequest(exception.Message);
			}
		}

		/// <summary>
		/// This override of the base Post performs no insert. It returns the first user whose PIN
		/// equals the posted PIN, or a 200 with a null body when no user matches. The match is
		/// evaluated by the query provider through FirstOrDefaultAsync.
		/// </summary>
		public override async System.Threading.Tasks.Task<IHttpActionResult> Post(User entity)
		{
			try
			{
				using (UserBLL bllUser = new UserBLL())
				{
					var result = await bllUser.GetAll().FirstOrDefaultAsync(x => x.PIN == entity.PIN);
					return Ok(result);
				}
			}
			catch (Exception exception)
			{
				NlogHelper.LoggerAccesor.Error(exception, "API-Users");
				return this.BadRequest(exception.Message);
			}
		}

		[HttpGet]
		[Route("api/Users/GetCurrentCompany")]
		public async System.Threading.Tasks.Task<IHttpActionResult> GetCurrentCompany()
		{
			try
			{
				using (CompanyBLL compBLL = new CompanyBLL())
				{
					var _result = await compBLL.GetCurrentCompany();
					// A null company from the BLL becomes a 404; otherwise the company is
					// returned.
					if (_result == null)
					{
						return this.NotFound();
					}
					return Ok(_result);
				}
			}
			catch (Exception exception)
			{
				NlogHelper.LoggerAccesor.Error(exception, "API-Users");
				return this.BadRequest(exception.Message);
			}
		}

		protected override void ValidateEntity(User entity)
		{
			try
			{
				var validationBuilder = new ValidationBuilder<User>();
				// A user name must contain at least one non-whitespace character and be at most 50
				// characters long.
				validationBuilder.AddRule((User x) => x.UserName, "User Name").NotNullOrWhitespace().MaxLength(50);
				// The PIN must be exactly four characters, because MinLength and MaxLength are
				// both 4, and it may not equal 0000. For example, 123 fails the length rule and
				// 0000 fails the Satisfy check.
				validationBuilder.AddRule((User x) => x.PIN, "PIN").NotNullOrWhitespace().MinLength(4).MaxLength(4).Satisfy<User, string>((string x) => x != "0000", "The PIN is not valid");
				validationBuilder.Validate(entity);
			}
			catch (Exception exception)
			{
				NlogHelper.LoggerAccesor.Error(exception, "API-Users");
				// A bare throw rethrows the original exception with its stack trace, so a failed
				// rule still stops the caller after it has been logged.
				throw;
			}
		}
	}
}
