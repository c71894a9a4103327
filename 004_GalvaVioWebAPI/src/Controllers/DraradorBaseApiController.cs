/*
 * Provides generic Entity Framework CRUD actions for one entity type, all sharing a single data
 * context that each controller instance creates lazily. Get exposes the entity set as a query,
 * GetById and Delete look up rows by a long key, and Put and Post run model-state checks and then
 * the derived class's ValidateEntity before saving. Put also requires the key inside the body to
 * equal the route ID, and maps a concurrency failure on a missing row to 404. The context is
 * disposed together with the controller.
 */
using Galvavio.Data.Core.DAL;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using CoreBase.Validation;
using Galvavio.Data.Core.Helpers;

namespace GalvaVio.WebAPI.Controllers
{
    public abstract class DraradorBaseApiController<T> : ApiController where T : class
    {
        private GalvavioDataContext dataContext;
        /// <summary>
        /// The context is created on first access and then reused, so every action in one
        /// controller instance works against the same change tracker.
        /// </summary>
        protected GalvavioDataContext DataContext { get { return dataContext == null ? dataContext = new GalvavioDataContext() : dataContext; } }

        public virtual IQueryable<T> Get()
        {
            // The set is returned unexecuted, so the query runs only when the response is
            // serialized or otherwise enumerated.
            return DataContext.Set<T>();
        }

        public virtual async Task<IHttpActionResult> GetById(long id)
        {
            // FindAsync looks among entities the context already tracks first, and only queries
            // the database when it does not find one.
            T entity = await DataContext.Set<T>().FindAsync(id);
            if (entity == null)
            {
                return NotFound();
            }
            return Ok(entity);
        }
        
        public virtual async Task<IHttpActionResult> Put(long id, T entity)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            try
            {
                ValidateEntity(entity);
            }
            catch (ValidationException ve)
            {
                NlogHelper.LoggerAccesor.Error(ve, "API");
                return BadRequest(ve.Message);
            }
            // Marking the entity Modified attaches it, so that every property is written on save
            // and the key can be read from the state manager.
            DataContext.Entry(entity).State = EntityState.Modified;
            // The row the body names must be the one the route names.
            if (Convert.ToInt64(((IObjectContextAdapter)DataContext).ObjectContext.ObjectStateManager.GetObjectStateEntry(entity).EntityKey.EntityKeyValues[0].Value) != id)
            {
                return BadRequest();
            }
            try
            {
                // With the state set to Modified, a save that affects no row raises
                // DbUpdateConcurrencyException, which is handled below.
                await DataContext.SaveChangesAsync();
            }
            catch (DbUpdateConcurrencyException)
            {
                // A concurrency failure means the row changed or vanished. A row that no longer
                // exists maps to 404, and a genuine conflict is rethrown. The posted entity is
                // detached first, so that the check asks the database rather than finding it.
                DataContext.Entry(entity).State = EntityState.Detached;
                if (!EntityExists(id))
                {
                    return NotFound();
                }
                throw;
            }
            // A successful update returns 204 with no body.
            return StatusCode(HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Implementations reject an entity by throwing a ValidationException; Put and Post turn
        /// that exception into a 400 response.
        /// </summary>
        protected abstract void ValidateEntity(T entity);

        public virtual async Task<IHttpActionResult> Post(T entity)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            try
            {
                ValidateEntity(entity);
            }
            catch (ValidationException ex)
            {
                NlogHelper.LoggerAccesor.Error(ex, "API");
                return BadRequest(ex.Message);
            }
            DataContext.Set<T>().Add(entity);
            await DataContext.SaveChangesAsync();
            // The entity is returned after SaveChangesAsync, so any key generated by the store is
            // already filled in on the object.
            return Ok(entity);
        }

        public virtual async Task<IHttpActionResult> Delete(long id)
        {
            var entitySet = DataContext.Set<T>();
            T entity = await entitySet.FindAsync(id);
            if (entity == null)
            {
                return NotFound();
            }
            // Removal is only staged here; the row is deleted when SaveChangesAsync runs.
            entitySet.Remove(entity);
            await DataContext.SaveChangesAsync();
            return Ok(entity);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DataContext.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool EntityExists(long id)
        {
            // This uses a synchronous Find on the same context. Because the entity was detached
            // just before, the check goes to the database rather than matching the posted copy.
            return DataContext.Set<T>().Find(id) != null;
        }
    }
}
