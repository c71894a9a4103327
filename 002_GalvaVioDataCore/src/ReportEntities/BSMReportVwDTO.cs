/*
 * Carries one report entry's ID, name, report type ID and layout group, with no mapping logic.
 */
using Galvavio.Data.Core.DAL;
using AutoMapper;

namespace Galvavio.Data.Core.ReportEntities
{
    public class BSMReportVwDTO
    {
        public int ID { get; set; }
        public string ReportName { get; set; }
        public int ReportTypeID { get; set; }
        public string LayoutGroup { get; set; }
    }
}
