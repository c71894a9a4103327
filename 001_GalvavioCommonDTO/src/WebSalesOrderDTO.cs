/*
 * Extends SalesOrderDTO with a web order ID, despatch, created and modified dates, a deleted flag,
 * company ID and a list of web sales order lines.
 */
namespace Galvavio.Common.DTO
{
    using System;
    using System.Collections.Generic;

    public class WebSalesOrderDTO : SalesOrderDTO
    {
        public long WebOrderID { get; set; }
        public DateTime? DespatchDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }

        public List<WebSOLineDTO> Lines { get; set; }
    }
}
