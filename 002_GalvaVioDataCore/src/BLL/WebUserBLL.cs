/*
 * Manages web user records through the shared entity model, using a Deleted flag instead of
 * removing rows. Reads skip flagged users. Update acts as an upsert that copies selected fields
 * onto the stored row, and Delete sets the flag and saves through the base update. Insert and
 * update both require a login and a PIN, and the PIN duplicate check ignores deleted users.
 */
using Galvavio.Data.Core.DAL;
using CoreBase.Validation;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class WebUserBLL : GalvavioEntityModel<BSMWebUser>
    {
        private GalvavioDataContext _dataContext;
        public WebUserBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMWebUser>> GetListAllWebUser()
        {
            // The filter keeps every row whose Deleted flag is not true.
            return await GetAll(x => x.Deleted != true).ToListAsync();
        }

        private BSMWebUser GetById(long id)
        {
            var item = GetFirstOrDefault(x => x.ID == id);
            return item;
        }

        /// <summary>
        /// An unknown ID inserts the incoming entity as is; otherwise only the five fields below
        /// are copied, so every other column keeps its stored value.
        /// </summary>
        public override BSMWebUser Update(BSMWebUser entity)
        {
            var existingItem = GetById(entity.ID);
            if (existingItem == null)
            {
                existingItem = entity;
                return Insert(existingItem);
            }
            existingItem.AccountRef = entity.AccountRef;
            existingItem.Deleted = entity.Deleted;
            existingItem.Login = entity.Login;
            existingItem.Name = entity.Name;
            existingItem.PIN = entity.PIN;
            return base.Update(existingItem);
        }

        public void Delete(BSMWebUser entity)
        {
            var existingItem = GetById(entity.ID);
            existingItem.Deleted = true;
            base.Update(existingItem);
        }

        public override void AddRulesForInsert()
        {
            // Login is reported under the label "UserName" and allows up to 50 characters; PIN
            // allows up to 20.
            RulesForInsert(x => x.Login, "UserName").NotNullOrWhitespace().MaxLength(50);
            RulesForInsert(x => x.PIN, "PIN").NotNullOrWhitespace().MaxLength(20);
        }

        public override void AddRulesForUpdate()
        {
            RulesForUpdate(x => x.Login, "UserName").NotNullOrWhitespace().MaxLength(50);
            RulesForUpdate(x => x.PIN, "PIN").NotNullOrWhitespace().MaxLength(20);
        }

        /// <summary>
        /// True when another non-deleted user holds this PIN; giving the user's own ID excludes
        /// their row, so user 5 re-saving PIN 1234 gets false unless a different live user also has
        /// 1234.
        /// </summary>
        public bool DuplicateBSMDeviceUserPin(long? userId, string pin)
        {
            if (userId.HasValue)
            {
                return GetFirstOrDefault(x => x.ID != userId.Value && x.PIN == pin && x.Deleted != true) != null;
            }
            return GetFirstOrDefault(x => x.PIN == pin && x.Deleted != true) != null;
        }
    }
}
