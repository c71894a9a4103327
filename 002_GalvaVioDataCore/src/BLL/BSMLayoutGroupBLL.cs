/*
 * Manages layout groups through the inherited GetAll, Insert and Update helpers, and keeps
 * soft-deleted rows out of the full listing and the duplicate-name check. Save moves the default
 * flag: when the incoming group is marked default, the current default group is cleared first, and
 * then the incoming group is inserted or updated. A group that is currently default cannot be
 * unmarked by Save or soft-deleted by DeleteLayout, and both cases throw. Name validation for
 * insert and update is declared through the base rule overrides.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;
using CoreBase.Validation;

namespace Galvavio.Data.Core.BLL
{
    public class BSMLayoutGroupBLL : GalvavioEntityModel<BSMLayoutGroup>
    {
        private GalvavioDataContext _dataContext;

        public BSMLayoutGroupBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// Get the layout group list
        /// </summary>
        /// <returns></returns>
        public async Task<List<BSMLayoutGroup>> GetLayoutListAll()
        {
            // Soft-deleted groups are filtered out here, while GetByID and GetDefaultLayoutGroup
            // do not filter on Deleted.
            return await GetAll(x => !x.Deleted).ToListAsync();
        }

        public async Task<BSMLayoutGroup> GetByID(long id)
        {
            return await GetAll(x => x.ID == id).FirstOrDefaultAsync();
        }

        public async Task<BSMLayoutGroup> GetDefaultLayoutGroup()
        {
            // Returns the first group flagged as default, or null when there is none. Save relies
            // on the null case when the first default is created.
            return await GetAll(x => x.IsDefaultLayout).FirstOrDefaultAsync();
        }

        public async Task<BSMLayoutGroup> Save(BSMLayoutGroup entityToSave)
        {
            // Only a group that is being made default affects other groups. Saving a non-default
            // group leaves the current default alone.
            if (entityToSave.IsDefaultLayout)
            {
                var defaultEntity = await GetDefaultLayoutGroup();

                // With no default group yet there is nothing to clear.
                if (defaultEntity != null && defaultEntity.ID != entityToSave.ID)
                {
                    // The old flag is cleared before the incoming group is written. For example,
                    // saving new group B as default while A is default leaves A false and B true.
                    defaultEntity.IsDefaultLayout = false;
                    Update(defaultEntity);
                }
            }

            //Save
            if (entityToSave.ID == 0)
            {
                // An ID of 0 marks a new group. Only Name, IsDefaultLayout and Deleted are copied
                // into a fresh entity, so the argument's other fields are not carried over.
                var newEntity = new BSMLayoutGroup();
                newEntity.Name = entityToSave.Name;
                newEntity.IsDefaultLayout = entityToSave.IsDefaultLayout;
                newEntity.Deleted = entityToSave.Deleted;
                return Insert(newEntity);
            }

            // GetByID does not filter on Deleted, so an existing soft-deleted group is still found
            // and updated here.
            var entity = await GetByID(entityToSave.ID);
            // Unmarking the current default is refused, so the flag only moves when another group
            // is saved as default. Deleted is not copied when an existing group is updated.
            if (entity.IsDefaultLayout && !entityToSave.IsDefaultLayout)
            {
                throw new System.Exception("Cannot remove Default Layout.");
            }
            entity.Name = entityToSave.Name;
            entity.IsDefaultLayout = entityToSave.IsDefaultLayout;
            return Update(entity);
        }

        public async Task<bool> DeleteLayout(BSMLayoutGroup entity)
        {
            // This is a soft delete: the row stays and Deleted is set to true. The returned value
            // is therefore true whenever no exception is thrown.
            var result = await GetByID(entity.ID);
            if (result.IsDefaultLayout)
            {
                throw new System.Exception("Cannot Delete Default Layout");
            }
            result.Deleted = true;
            Update(result);
            return await Task.FromResult(result.Deleted);
        }

        #region Validation Rules
        /// <summary>
        /// Name must not be null or whitespace and may be at most 50 characters, on both insert and
        /// update.
        /// </summary>
        public override void AddRulesForInsert()
        {
            RulesForInsert(x => x.Name).NotNullOrWhitespace().MaxLength(50);
        }

        public override void AddRulesForUpdate()
        {
            RulesForUpdate(x => x.Name).NotNullOrWhitespace().MaxLength(50);
        }

        /// <summary>
        /// Returns true when another non-deleted group already uses the name. When an ID is given,
        /// that group itself is excluded, so keeping its own name is not a duplicate. When the ID
        /// is null, every live group counts.
        /// </summary>
        public async Task<bool> DuplicateBSMLayoutGroupName(long? layoutGroupId, string name)
        {
            if (layoutGroupId != null)
            {
                var existingEntity = await GetAll(x => x.ID != layoutGroupId.Value && x.Name == name && x.Deleted == false).FirstOrDefaultAsync();
                return existingEntity != null;
            }
            else
            {
                var existingEntity = await GetAll(x => x.Name == name && x.Deleted == false).FirstOrDefaultAsync();
                return existingEntity != null;
            }
        }
        #endregion
    }
}
