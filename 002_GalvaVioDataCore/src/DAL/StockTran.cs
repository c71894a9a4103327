/*
 * Records one stock movement line with its type, date, references and amounts. Every amount is a
 * nullable decimal, so a missing quantity or price stays null instead of reading as 0.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class StockTran 
    {
        public long ID { get; set; }
        public long TranNumber { get; set; }
        public string StockCode { get; set; }
        public string Type { get; set; }
        public DateTime? Date { get; set; }
        public string Reference { get; set; }
        public string Reference_Numeric { get; set; }
        public string Details { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? CostPrice { get; set; }
        public decimal? SalesPrice { get; set; }
        public decimal? QtyUsed { get; set; }
        /// <summary>
        /// ISPReference is typed decimal?, although the other references are strings or longs, so
        /// it can hold only numeric values.
        /// </summary>
        public decimal? ISPReference { get; set; }
        public long? GDNNumber { get; set; }
        public long? GRNNumber { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }       
    }
}
