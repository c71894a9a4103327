/*
 * Records a lock on one document: its source and number, the user and workstation holding the
 * lock, and the time it was created. That time is a DateTimeOffset, so the offset is kept with it.
 */
using System;

namespace Galvavio.Common.DTO
{
  public class LockedOrderDTO
  {
    public long Id { get; set; }
    public string Source { get; set; }
    public string DocumentNo { get; set; }
    public string UserName { get; set; }
    public string Workstation { get; set; }
    public DateTimeOffset DateTimeCreated { get; set; }
  }
}
