/*
 * Data holder for a device identifier string, last login time, user ID and deleted flag.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
	public class BSMMobileDevice
	{
		public long ID { get; set; }
		public string DeviceID { get; set; }
		public DateTime LastLoginDate { get; set; }
		public long UserID { get; set; }
		public bool Deleted { get; set; }
		public string CompanyID { get; set; }
	}
}
