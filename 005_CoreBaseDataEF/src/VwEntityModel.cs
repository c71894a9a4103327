/*
 * Adds read access to a second entity type, V, through the same context as the writable type T.
 * The V queries mirror the base T queries, so a model can write to T and read related rows from V,
 * for example a view. Writes and validation still apply only to T.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace CoreBase.Data.EF
{
    [DataObject]
    public abstract class VwEntityModel<T, V> : EntityModel<T>
        where T : class
        where V : class
    {
        public VwEntityModel() : base() { }

        public VwEntityModel(DbContext dc) : base(dc) { }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public V GetVwFirstOrDefault(Expression<Func<V, bool>> predicate)
        {
            return this.EntityDataContext.Set<V>().FirstOrDefault(predicate);
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IQueryable<V> Where(Expression<Func<V, bool>> predicate)
        {
            // This overload is picked by the predicate's element type V; T predicates still reach
            // the base Where.
            return this.EntityDataContext.Set<V>().Where(predicate);
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public virtual IQueryable<V> GetVwAll()
        {
            return this.EntityDataContext.Set<V>();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IQueryable<V> GetVwAll(Expression<Func<V, bool>> predicate)
        {
            // This calls the V overload of Where, since the predicate is typed on V.
            return this.Where(predicate);
        }
    }
}
