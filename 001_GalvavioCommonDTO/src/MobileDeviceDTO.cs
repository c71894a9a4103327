/*
 * Links one device ID to a user ID, with its last login date and a deleted flag.
 */
using System;

namespace Galvavio.Common.DTO
{
  public class MobileDeviceDTO
  {
    public long ID { get; set; }
    public string DeviceID { get; set; }
    public DateTime LastLoginDate { get; set; }
    public long UserID { get; set; }
    public bool Deleted { get; set; }
  }
}
