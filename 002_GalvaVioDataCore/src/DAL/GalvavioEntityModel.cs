/*
 * Generic data access for one entity type T that adds audit logging to the base EntityModel<T>
 * operations, using GalvavioDataContext. Insert and Update run the base operation first and then
 * write an AuditLog row with the entity serialized as NewValue. Delete writes its row with the
 * entity as OldValue before removing it. Audit rows go through a lazily created AuditLogBLL, are
 * skipped when the entity is itself an AuditLog, and can be switched off with EnableAuditLog. The
 * class also carries a lazily built AutoMapper instance and a server-time helper.
 */
using System.Threading.Tasks;
using AutoMapper;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.BLL;
using CoreBase.Data.EF;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Entities;
using Galvavio.Data.Core.Helpers;
using Galvavio.Data.Core.Mappings;
using NLog;
using System;
using System.Data.Entity;
using System.Linq;

namespace Galvavio.Data.Core.DAL
{
    public class GalvavioEntityModel<T> : EntityModel<T> where T : class
    {
        private Mapper _mapper;
        private AuditLogBLL auditLogBLL;

        public Mapper Mapper
        {
            get
            {
                // Built on first use from DraradorMappingProfile and then reused for the life of
                // this object; each instance builds its own configuration.
                if (_mapper == null)
                {
                    MapperConfiguration oConfig = new MapperConfiguration(cfg => cfg.AddProfile(new DraradorMappingProfile()));
                    _mapper = new Mapper(oConfig);
                }

                return _mapper;
            }
        }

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
        public bool EnableAuditLog { get; set; }

        /// <summary>
        /// Audit logging is on by default. Only the bool constructor can start with it off.
        /// </summary>
        public GalvavioEntityModel() : this(true)
        {
        }

        public GalvavioEntityModel(GalvavioDataContext dataContext)
            : this(true)
        {
            DataContext = dataContext;
        }

        public GalvavioEntityModel(bool enableAuditLog)
        {
            EnableAuditLog = enableAuditLog;
        }

        /// <summary>
        /// Set only by the constructor that takes a context, and null otherwise. CreateDataContext
        /// below builds a new context on each call instead of returning it.
        /// </summary>
        public GalvavioDataContext DataContext { get; private set; }

        public override DbContext CreateDataContext()
        {
            return GalvavioDataContext.CreateDataContext();
        }

        public async Task<DateTime> GetDateTime()
        {
            try
            {
                GalvavioDataContext oDataContext = GalvavioDataContext.CreateDataContext();
                var oDateTime = oDataContext.Database.SqlQuery<DateTime>("SELECT getdate()");
                // The query runs synchronously. Task.FromResult only wraps the value, so the
                // returned task is already complete.
                return await Task.FromResult(oDateTime.AsEnumerable().First());
            }
            catch
            {
                return await Task.FromResult(DateTime.Now);
            }
        }

        public override T Insert(T entity)
        {
            entity = base.Insert(entity);

            // Audit rows are not themselves audited. The row is written after the base insert, so
            // NewValue reflects the entity as the base returned it.
            if (!(entity is AuditLog) && EnableAuditLog == true)
            {
                AuditLog auditLog = new AuditLog();
                auditLog.Activity = "Create";
                auditLog.LogDate = DateTime.Now;
                auditLog.NewValue = SerializationHelper.SerializeLinqToSqlEntity(entity).ToString();
                auditLog.OldValue = null;
                auditLog.TableName = typeof(T).Name;

                // UserId stays null when ApplicationData has no current user. EPOSUserId and
                // CompanyID are not filled in here.
                if (ApplicationData.CurrentUser != null)
                {
                    auditLog.UserId = ApplicationData.CurrentUser.ID;
                }

                AuditLogBLL.Insert(auditLog);
            }

            return entity;
        }

        public override T Update(T entity)
        {
            entity = base.Update(entity);

            if (!(entity is AuditLog) && EnableAuditLog == true)
            {
                // OldValue is not set for updates, so the row holds only the state after the
                // change.
                AuditLog auditLog = new AuditLog();
                auditLog.Activity = "Update";
                auditLog.LogDate = DateTime.Now;
                auditLog.NewValue = SerializationHelper.SerializeLinqToSqlEntity(entity).ToString();
                auditLog.TableName = typeof(T).Name;

                if (ApplicationData.CurrentUser != null)
                {
                    auditLog.UserId = ApplicationData.CurrentUser.ID;
                }

                AuditLogBLL.Insert(auditLog);
            }

            return entity;
        }


        /// <summary>
        /// Records the entity's state as OldValue, then removes the entity.
        /// </summary>
        public void Delete(T entity)
        {
            // The entity is serialized before Remove runs, so OldValue captures it as it was.
            if (!(entity is AuditLog) && EnableAuditLog == true)
            {
                AuditLog auditLog = new AuditLog();
                auditLog.Activity = "Delete";
                auditLog.LogDate = DateTime.Now;
                auditLog.NewValue = null;
                auditLog.OldValue = SerializationHelper.SerializeLinqToSqlEntity(entity).ToString();
                auditLog.TableName = typeof(T).Name;

                if (ApplicationData.CurrentUser != null)
                {
                    auditLog.UserId = ApplicationData.CurrentUser.ID;
                }

                AuditLogBLL.Insert(auditLog);
            }

            Remove(entity);
        }


    }

}
