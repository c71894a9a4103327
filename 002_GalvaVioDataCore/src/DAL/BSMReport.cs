/*
 * Holds one report record: a name, layout text, group and type IDs, a company ID, and who last
 * updated it and when.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMReport
    {
        public int ID { get; set; }
        public string ReportName { get; set; }
        public string ReportLayout { get; set; }
        public long LayoutGroupID { get; set; }
        public long LastUpdatedUserID { get; set; }
        public DateTime LastUpdated { get; set; }
        public int ReportTypeID { get; set; }
        public string CompanyID { get; set; }

    }
}
