/*
 * Holds one audit row: the activity, when it happened, which table, which user, and the entity's
 * serialized state before (OldValue) and after (NewValue).
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class AuditLog
    {
        public long AuditLogId { get; set; }

        public long? UserId { get; set; }

        public long? EPOSUserId { get; set; }

        public DateTime LogDate { get; set; }

        public string Activity { get; set; }

        public string TableName { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }

        public string CompanyID { get; set; }
    }
}
