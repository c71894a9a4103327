/*
 * Holds one SOPItem order line as public auto-properties with no behaviour. Most quantities are
 * nullable doubles, while OrderNumber, the price fields and QuantiyToDespatch are non-nullable.
 */
using System;




namespace Galvavio.Data.Core.DAL
{
    public partial class SOPItem
    {
        public long ID { get; set; }
        /// <summary>
        /// OrderNumber is a non-nullable int that reads 0 until set, unlike POPItem's nullable
        /// OrderNumber.
        /// </summary>
        public int OrderNumber { get; set; }
        public Nullable<short> ItemNumber { get; set; }
        public string JobNumber { get; set; }
        public Nullable<short> ServiceFlag { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
        public string StockCode { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string UnitOfSale { get; set; }
        public Nullable<double> QtyOrder { get; set; }
        public Nullable<double> QtyAllocated { get; set; }
        public Nullable<double> QtyDelivered { get; set; }
        public Nullable<double> QtyDespatch { get; set; }
        public Nullable<double> QtyLastDespatch { get; set; }
        public Nullable<DateTime> DeliveryDate { get; set; }
        public Nullable<DateTime> DueDate { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        /// <summary>
        /// UnitSellingPrice and LineTotal are stored decimals, and LineTotal is not computed:
        /// QtyOrder 3 with UnitSellingPrice 4 leaves LineTotal 0 until assigned.
        /// </summary>
        public decimal UnitSellingPrice { get; set; }
        public decimal LineTotal { get; set; }
        public string ExtOrderRef { get; set; }
        public string CompanyID { get; set; }
        /// <summary>
        /// QuantiyToDespatch is a plain double that reads 0 on a new instance. It is separate from
        /// the nullable QtyDespatch, and nothing links the two.
        /// </summary>
        public double QuantiyToDespatch { get; set; }

        
    }
}
