/*
 * Holds one company's local settings: database server and login details, a separate data path and
 * login, activation values, a DSN, the creation and last-sync times, and two daily windows. Each
 * window is given as separate hour and minute fields. These are plain ints with no range checks
 * here, so callers must keep hours within 0 to 23 and minutes within 0 to 59.
 */
using System;

namespace Galvavio.Common.DTO
{
  public class LocalCompanyInfo
  {
    #region Properties

    public int CompanyId { get; set; }
    public string CompanyName { get; set; }
    public string LocalDBVersion { get; set; }
    public string SQLServerName { get; set; }
    public string SQLDatabaseName { get; set; }
    public bool SQLTrustedConnection { get; set; }
    public string SQLUserName { get; set; }
    public string SQLPassword { get; set; }
    public string SageDataPath { get; set; }
    public string SageUsername { get; set; }
    public string SagePassword { get; set; }
    public string SDOSerial { get; set; }
    public string SDOActivation { get; set; }
    public string DSN { get; set; }
    public DateTime CreatedOn { get; set; }
    public DateTime? LastDataSync { get; set; }
    public int IdleStartHour { get; set; }
    public int IdleStartMinute { get; set; }
    public int IdleEndHour { get; set; }
    public int IdleEndMinute { get; set; }
    public int PauseStartHour { get; set; }
    public int PauseStartMinute { get; set; }
    public int PauseEndHour { get; set; }
    public int PauseEndMinute { get; set; }
    public bool UseSageBarcodes { get; set; }
    /// <summary>
    /// CompanyGUID is nullable, unlike the int CompanyId, so it may be unset even when the ID is
    /// not.
    /// </summary>
    public Guid? CompanyGUID { get; set; }
    #endregion
  }
}
