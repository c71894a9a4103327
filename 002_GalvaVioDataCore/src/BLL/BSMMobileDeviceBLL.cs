/*
 * Keeps the mobile device register. Devices are matched by DeviceID without regard to case, among
 * rows that are not soft-deleted. A login stamps LastLoginDate and UserID, and a new device is
 * inserted with a login time. Most reads and writes go through _dataContext, while GetById and
 * Delete use the inherited GetFirstOrDefault and Update. HasMobileDevicesCountBeenReached compares
 * the live device count with the licence count read through BSMSettingBLL. InsertAsync does not
 * make this check itself.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.BLL
{
    public class BSMMobileDeviceBLL: GalvavioVwEntityModel<BSMMobileDevice, BSMMobileDeviceVw>
    {
        private GalvavioDataContext _dataContext;

        public BSMMobileDeviceBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<System.Collections.Generic.List<BSMMobileDeviceVw>> GetListVwAll()
        {
            return await _dataContext.BSMMobileDeviceVw.ToListAsync();
        }

        public BSMMobileDevice GetById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// Finds the live device by DeviceID ignoring case, then records the login time and the
        /// current user.
        /// </summary>
        public async Task<BSMMobileDevice> UpdateAsync(BSMMobileDevice device)
        {
            // SingleOrDefaultAsync throws if more than one live row matches the DeviceID, so
            // duplicates among non-deleted devices surface as an exception instead of one being
            // picked.
            var existingDevice = await _dataContext.BSMMobileDevice.SingleOrDefaultAsync(d =>
                d.DeviceID.Equals(device.DeviceID, StringComparison.InvariantCultureIgnoreCase) && !d.Deleted);

            if (existingDevice == null) throw new System.Data.Entity.Core.ObjectNotFoundException("Couldn't find device ID:" + device.DeviceID + " in the database.");

            // Only LastLoginDate and UserID change on the stored row. The argument's other fields
            // are ignored.
            existingDevice.LastLoginDate = await GetDateTimeAsync();
            existingDevice.UserID = device.UserID;
            await _dataContext.SaveChangesAsync();

            return existingDevice;
        }

        public async Task<bool> HasMobileDevicesCountBeenReached()
        {
            bool hasReached;
            // Soft-deleted devices do not count towards the licence.
            var deviceCount = await _dataContext.BSMMobileDevice.Where(d => !d.Deleted).CountAsync();
            try
            {
                // Example: 5 live devices with a licence count of 5 gives true, and with a licence
                // count of 6 gives false. Any failure while reading the licence count is treated
                // as reached, so the check blocks rather than allows.
                var deviceLicenseCount = await new BSMSettingBLL().GetDeviceLicenseCount();
                hasReached = deviceCount >= deviceLicenseCount;
            }
            catch
            {
                hasReached = true;
            }
            return hasReached;
        }

        public async Task<BSMMobileDevice> GetByIdAsync(string id)
        {
            // Unlike UpdateAsync, this takes the first match and returns null instead of throwing
            // when no live device matches.
            return await _dataContext.BSMMobileDevice.FirstOrDefaultAsync(m => m.DeviceID.Equals(id, StringComparison.InvariantCultureIgnoreCase) && !m.Deleted);
        }

        public async Task<BSMMobileDevice> InsertAsync(BSMMobileDevice device)
        {
            // LastLoginDate is set on insert. Null is returned when nothing was saved.
            device.LastLoginDate = await GetDateTimeAsync();
            var added = _dataContext.BSMMobileDevice.Add(device);
            return await _dataContext.SaveChangesAsync() > 0 ? added : null;
        }

        public async Task<bool> Delete(BSMMobileDeviceVw entity)
        {
            // Delete is a soft delete, looked up by the view row's ID through the inherited
            // helpers.
            var result = GetById(entity.ID);
            result.Deleted = true;
            Update(result);
            return await Task.FromResult(result.Deleted);

        }
    }
}
