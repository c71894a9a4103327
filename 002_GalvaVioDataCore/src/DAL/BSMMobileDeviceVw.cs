/*
 * Device record shape exposing a user name string instead of UserID.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
	public class BSMMobileDeviceVw
	{
		public long ID { get; set; }
		public string DeviceID { get; set; }
		public DateTime LastLoginDate { get; set; }
		public string UserName { get; set; }
	}
}
