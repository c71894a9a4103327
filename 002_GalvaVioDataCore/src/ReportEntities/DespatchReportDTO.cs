using AutoMapper;
using Galvavio.Data.Core.DAL;
using System.Collections.Generic;

namespace Galvavio.Data.Core.ReportEntities
{
    /// <summary>
    /// Header of one despatch note: the columns of BSMSalesOrderDespatchReportVw, with the
    /// despatched lines and the total weight the caller adds.
    /// </summary>
    public class DespatchReportDTO : BSMSalesOrderDespatchReportVw
    {
        public List<DespatchTransactionReportDTO> DespatchTransactions { get; set; }
        public double? OrderWeight { get; set; }

        /// <summary>
        /// Returns a new DTO mapped from the view row; the lists and the weight stay unset.
        /// </summary>
        public DespatchReportDTO SetHeader(BSMSalesOrderDespatchReportVw header)
        {
            var cfg = new MapperConfiguration(c => c.CreateMap<BSMSalesOrderDespatchReportVw, DespatchReportDTO>());
            return cfg.CreateMapper().Map<DespatchReportDTO>(header);
        }
    }
}
