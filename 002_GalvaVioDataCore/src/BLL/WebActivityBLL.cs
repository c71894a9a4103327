/*
 * Gives list and delete access to stored web activity records. Deletion starts from a row of the
 * activity view and removes the stored record that shares its ID.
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
    public class WebActivityBLL : GalvavioEntityModel<BSMWebActivity>
    {
        public WebActivityBLL()
            : base(new GalvavioDataContext())
        {
        }

        public List<BSMWebActivity> GetListAll()
        {
            return GetAll().ToList();
        }

        private BSMWebActivity GetById(long id)
        {
            var item = GetFirstOrDefault(x => x.ID == id);
            return item;
        }

        public async Task<bool> DeleteFromView(BSMWebActivityVw view)
        {
            // The view row is not the entity type this model removes, so the matching stored
            // record is fetched first by the shared ID.
            var item = GetById(view.ID);
            Remove(item);
            // No awaited work happens here: the method runs synchronously and always reports true.
            return await Task.FromResult(true);
        }
    }
}
