/*
 * Plain data holder pairing audit log fields with a user name string; it has no behaviour.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
	public class BSMAuditLogVw
	{
		public Int64 AuditLogId { get; set; }
		public DateTime LogDate { get; set; }
		public string Activity { get; set; }
		public string TableName { get; set; }
		public string NewValue { get; set; }
		public string UserName { get; set; }
	}
}
