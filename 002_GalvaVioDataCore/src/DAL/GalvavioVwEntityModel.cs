/*
 * Generic data-access model for entity type T and view type V that extends VwEntityModel and adds
 * audit logging to writes. Insert and Update run the base operation first; then, when
 * EnableAuditLog is true and the entity is not itself an AuditLog, they pass a serialized snapshot
 * of the entity to a lazily created AuditLogBLL. Delete and DeleteFromDatabase record the snapshot
 * as OldValue and end with SaveChanges. Every other constructor passes true to the bool
 * constructor, so auditing is on unless false is passed explicitly. A lazily built AutoMapper
 * instance and an optional DataContext are also exposed.
 */
using System;
using System.Threading.Tasks;
using AutoMapper;
using Galvavio.Data.Core.BLL;
using Galvavio.Data.Core.Mappings;
using CoreBase.Data.EF;
using Galvavio.Data.Core.Helpers;

namespace Galvavio.Data.Core.DAL
{
    using System.Data.Entity;

    public class GalvavioVwEntityModel<T, V> : VwEntityModel<T, V>
        where T : class 
        where V : class
    {
		protected readonly IServiceProvider _serviceProvider = null;

        private Mapper _mapper;
        /// <summary>
        /// Built once per instance on first read; the configuration holds only the
        /// DraradorMappingProfile.
        /// </summary>
        public Mapper Mapper
        {
            get
            {
                if (_mapper == null)
                {
                    var configuration = new MapperConfiguration(cfg => 
                    {
                        cfg.AddProfile<DraradorMappingProfile>();
                    });

                    _mapper = new Mapper(configuration);
                }
                return _mapper;

            }
        }

        private AuditLogBLL auditLogBLL;
        /// <summary>
        /// Created on first read and then reused for every audit write made through this instance.
        /// </summary>
        public AuditLogBLL AuditLogBLL
        {
            get 
            {
                if (auditLogBLL == null)
                {
                    auditLogBLL = new AuditLogBLL();
                }
                return auditLogBLL;
            }
        }

        /// <summary>
        /// Checked by each write method before it builds an audit entry; the parameterless, context
        /// and service-provider constructors all set it to true.
        /// </summary>
        public bool EnableAuditLog { get; set; }

        public GalvavioVwEntityModel() : this(true)
        {
        }

        /// <summary>
        /// Keeps the given context in DataContext; CreateDataContext below still builds a fresh one
        /// from GalvavioDataContext.
        /// </summary>
        public GalvavioVwEntityModel(GalvavioDataContext dataContext) : this(true) { DataContext = dataContext; }

        public GalvavioVwEntityModel(IServiceProvider serviceProvider) : this(true) { }

        public GalvavioVwEntityModel(bool enableAuditLog)
        {
            EnableAuditLog = enableAuditLog;
        }

        /// <summary>
        /// Stays null unless the GalvavioDataContext constructor was used, because the setter is
        /// private and only that constructor assigns it.
        /// </summary>
        public GalvavioDataContext DataContext { get; private set; }

        public override DbContext CreateDataContext()
        {
            return GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// Returns the local machine time from DateTime.Now.
        /// </summary>
        public DateTime GetDateTime()
        {
            try
            {
                return DateTime.Now;
            }
            catch (Exception ex)
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Wraps DateTime.Now in an already completed task, so awaiting it does not yield to other
        /// work.
        /// </summary>
        public async Task<DateTime> GetDateTimeAsync()
        {
            try
            {
                return await Task.FromResult(DateTime.Now);
            }
            catch (Exception ex)
            {
                return await Task.FromResult(DateTime.Now);
            }
        }

        #region Overrides of Methods
        /// <summary>
        /// The base insert runs first with the caller's saveChanges value; the audit call that
        /// follows is made whether saveChanges is true or false.
        /// </summary>
        public override T Insert(T entity, bool saveChanges)
        {
            var result = base.Insert(entity, saveChanges);

            // AuditLog entities are excluded, so audit rows themselves are not audited.
            if (!(entity is AuditLog) && EnableAuditLog)
            {
                // TableName is the CLR type name of T, not a mapped table name: for T = BSMLock it
                // is "BSMLock". OldValue is null because a new row has no prior state.
                var newEntity = new AuditLog()
                {
                    Activity = "Create",
                    LogDate = DateTime.Now,
                    NewValue = SerializationHelper.SerializeLinqToSqlEntity(entity).ToString(),
                    OldValue = null,
                    TableName = typeof(T).Name,
                };

                // With no current user, UserId keeps its default value from AuditLog.
                if (Galvavio.Data.Core.ApplicationData.CurrentUser != null)
                {
                    newEntity.UserId = Galvavio.Data.Core.ApplicationData.CurrentUser.ID;
                }
                AuditLogBLL.Insert(newEntity);
            }

            return result;
        }

        /// <summary>
        /// Only the new state is recorded; OldValue is left unset, so the entry shows what the row
        /// became, not what it was.
        /// </summary>
        public override T Update(T entity, bool saveChanges)
        {
            var result = base.Update(entity, saveChanges);

            if (!(entity is AuditLog) && EnableAuditLog)
            {
                var newEntity = new AuditLog()
                {
                    Activity = "Update",
                    LogDate = DateTime.Now,
                    NewValue = SerializationHelper.SerializeLinqToSqlEntity(entity).ToString(),
                    TableName = typeof(T).Name
                };

                if (Galvavio.Data.Core.ApplicationData.CurrentUser != null)
                {
                    newEntity.UserId = Galvavio.Data.Core.ApplicationData.CurrentUser.ID;
                }
                AuditLogBLL.Insert(newEntity);
            }

            return result;
        }

        /// <summary>
        /// Does not remove the entity itself: it writes a Delete audit entry with the serialized
        /// entity as OldValue, with NewValue null, and then calls SaveChanges.
        /// </summary>
        public void Delete(T entity)
        {
            if (!(entity is AuditLog) && EnableAuditLog)
            {
                var newEntity = new AuditLog()
                {
                    Activity = "Delete",
                    LogDate = DateTime.Now,
                    NewValue = null,
                    OldValue = SerializationHelper.SerializeLinqToSqlEntity(entity).ToString(),
                    TableName = typeof(T).Name
                };

                if (Galvavio.Data.Core.ApplicationData.CurrentUser != null)
                {
                    newEntity.UserId = Galvavio.Data.Core.ApplicationData.CurrentUser.ID;
                }
                AuditLogBLL.Insert(newEntity);
            }

            this.SaveChanges();
        }

        /// <summary>
        /// Order matters: Remove marks the entity, the audit entry is written, and only then does
        /// SaveChanges commit the removal together with any other pending changes.
        /// </summary>
        public void DeleteFromDatabase(T entity) 
        {


            Remove(entity);

            // The entity is serialized after Remove, but the in-memory object still holds its
            // values until the save, so OldValue captures the row as it was.
            if (!(entity is AuditLog) && EnableAuditLog)
            {
                var newEntity = new AuditLog()
                {
                    Activity = "Delete",
                    LogDate = DateTime.Now,
                    NewValue = null,
                    OldValue = SerializationHelper.SerializeLinqToSqlEntity(entity).ToString(),
                    TableName = typeof(T).Name
                };

                if (Galvavio.Data.Core.ApplicationData.CurrentUser != null)
                {
                    newEntity.UserId = Galvavio.Data.Core.ApplicationData.CurrentUser.ID;
                }
                AuditLogBLL.Insert(newEntity);
            }

            this.SaveChanges();
        }
        #endregion
    }
}
