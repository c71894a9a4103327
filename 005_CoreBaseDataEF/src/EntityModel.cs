/*
 * Wraps an Entity Framework DbContext as a data-access model for one entity type, with validation
 * before every write. The constructors build three rule sets: one each for update, insert and
 * remove. They then call overridable hooks so a subclass can add rules through the RulesFor
 * helpers. Reads return queries over the context's set for the entity type. Insert, Update and
 * Remove each run their rule set first, then change the tracked state and save unless the caller
 * asks to defer. The context is created on first use unless one is passed in, and Dispose releases
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using CoreBase.Validation;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using System.Data.Entity.Infrastructure;


namespace CoreBase.Data.EF
{
    public abstract class EntityModel<T> : IDisposable
        where T : class
    {
        /// <summary>
        /// Backing field for EntityDataContext; stays null until the property is first read or set.
        /// </summary>
        private DbContext entityDataContext;
        protected ValidationBuilder<T> UpdateValidator { get; set; }
        protected ValidationBuilder<T> InsertValidator { get; set; }
        protected ValidationBuilder<T> RemoveValidator { get; set; }


        /// <summary>
        /// The validators are created before the hooks run, so a subclass hook can call the
        /// RulesFor helpers. The hooks run before any derived constructor body, so they must not
        /// depend on fields that body sets.
        /// </summary>
        public EntityModel()
        {
            this.UpdateValidator = new ValidationBuilder<T>();
            this.InsertValidator = new ValidationBuilder<T>();
            this.RemoveValidator = new ValidationBuilder<T>();
            this.AddRulesForUpdate();
            this.AddRulesForRemove();
            this.AddRulesForInsert();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so rules are in place before this context is
        /// stored and used.
        /// </summary>
        public EntityModel(DbContext dc)
            : this()
        {
            this.EntityDataContext = dc;
        }

        public abstract DbContext CreateDataContext();

        protected DbContext EntityDataContext
        {
            // Lazy creation: the first read with no context calls CreateDataContext once. Later
            // reads reuse that same instance.
            get { return entityDataContext ?? (entityDataContext = this.CreateDataContext()); }
            set { entityDataContext = value; }
        }

        #region Utility Functions

        [DataObjectMethod(DataObjectMethodType.Select)]
        public T GetFirstOrDefault(Expression<Func<T, bool>> predicate)
        {
            // Runs the predicate against the database and returns null when no row matches.
            return this.EntityDataContext.Set<T>().FirstOrDefault(predicate);
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IQueryable<T> Where(Expression<Func<T, bool>> predicate)
        {
            // Returns a query that has not run yet; it runs when the caller enumerates it.
            return this.EntityDataContext.Set<T>().Where(predicate);
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public virtual IQueryable<T> GetAll()
        {
            return this.EntityDataContext.Set<T>();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IQueryable<T> GetAll(Expression<Func<T, bool>> predicate)
        {
            return this.Where(predicate);
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public virtual T Insert(T entity)
        {
            // Saves at once; use the two-argument form to batch several writes into one
            // SaveChanges.
            return this.Insert(entity, true);
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public virtual T Insert(T entity, bool saveChanges)
        {
            this.ValidateInsert(entity);

            // When saveChanges is false, the entity stays in the Added state until the next
            // SaveChanges call.
            this.EntityDataContext.Set<T>().Add(entity);
            if (saveChanges)
            {
                this.SaveChanges();
            }
            return entity;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public virtual void InsertList(List<T> entities)
        {
            // Each entity passes the insert rules, then all are added and saved together in one
            // call.
            entities.ForEach(this.ValidateInsert);
            this.EntityDataContext.Set<T>().AddRange(entities);
            this.SaveChanges();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public virtual T Update(T entity)
        {
            return this.Update(entity, true);
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public virtual T Update(T entity, bool saveChanges)
        {
            this.ValidateUpdate(entity);

            // Entry also works for an entity this context does not track. Setting Modified
            // attaches it and marks every property changed, so the save writes all columns.
            var entry = this.EntityDataContext.Entry(entity);
            if (entry != null)
            {
                entry.State = System.Data.Entity.EntityState.Modified;
            }
            if (saveChanges)
            {
                this.SaveChanges();
            }
            return entity;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public virtual void Remove(T entity)
        {
            this.Remove(entity, true);
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public virtual void Remove(T entity, bool saveChanges)
        {
            this.ValidateRemove(entity);
            // Attaching first lets Remove mark an entity Deleted even when it was loaded by
            // another context.
            this.EntityDataContext.Set<T>().Attach(entity);
            this.EntityDataContext.Set<T>().Remove(entity);
            if (saveChanges)
            {
                this.SaveChanges();
            }
        }

        public void SaveChanges()
        {
            this.EntityDataContext.SaveChanges();
        }

        #endregion
        #region Validation

        public virtual void ValidateRemove(T entity)
        {
            this.RemoveValidator.Validate(entity);
        }

        public virtual void ValidateInsert(T entity)
        {
            this.InsertValidator.Validate(entity);
        }

        public virtual void ValidateUpdate(T entity)
        {
            this.UpdateValidator.Validate(entity);
        }

        public virtual void AddRulesForUpdate()
        {
        }

        public virtual void AddRulesForRemove()
        {
        }

        public virtual void AddRulesForInsert()
        {
        }

        protected Validator<T, TProperty> RulesForUpdate<TProperty>(Func<T, TProperty> predicate, string fieldName = null)
        {
            return this.UpdateValidator.AddRule<TProperty>(predicate, fieldName);
        }

        protected Validator<T, TProperty> RulesForInsert<TProperty>(Func<T, TProperty> predicate, string fieldName = null)
        {
            return this.InsertValidator.AddRule<TProperty>(predicate, fieldName);
        }

        /// <summary>
        /// Unlike the insert and update helpers, fieldName has no default here.
        /// </summary>
        protected Validator<T, TProperty> RulesForDelete<TProperty>(Func<T, TProperty> predicate, string fieldName)
        {
            return this.RemoveValidator.AddRule<TProperty>(predicate, fieldName);
        }


        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (this.EntityDataContext != null)
                EntityDataContext.Dispose();
        }

        #endregion
    }
}
