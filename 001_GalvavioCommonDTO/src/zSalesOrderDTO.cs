/*
 * Extends SalesOrderDTO with despatch, created and modified dates, a delete flag, company ID and a
 * list of order lines.
 */
namespace Galvavio.Common.DTO
{
    using System;
    using System.Collections.Generic;

    public class zSalesOrderDTO : SalesOrderDTO
    {
        public DateTime? DespatchDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }

        public List<zSalesOrderLineDTO> OrderLines { get; set; }
    }
}
