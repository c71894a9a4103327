/*
 * Holds one order line's values with no logic of its own; nullable members can report a missing
 * value apart from zero, while ID, OrderNumber, DeleteRecord, LineTotal and UnitSellingPrice
 * default to zero or false when unset.
 */
using System;

namespace Galvavio.Common.DTO
{
    /// <summary>
    /// One line of a zSalesOrderDTO, the columns of zSOPItem.
    /// </summary>
    public class zSalesOrderLineDTO
    {
        public long ID { get; set; }
        public int OrderNumber { get; set; }
        public short? ItemNumber { get; set; }
        public string JobNumber { get; set; }
        public short? ServiceFlag { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
        public string StockCode { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string UnitOfSale { get; set; }
        /// <summary>
        /// Quantities are doubles, unlike the decimal money fields, so fractional amounts fit but
        /// comparisons follow floating-point rules.
        /// </summary>
        public double? QtyOrder { get; set; }
        public double? QtyAllocated { get; set; }
        public double? QtyDelivered { get; set; }
        public double? QtyDespatch { get; set; }
        public double? QtyLastDespatch { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool DeleteRecord { get; set; }
        /// <summary>
        /// Set as given; nothing here derives it from price and quantities.
        /// </summary>
        public decimal LineTotal { get; set; }
        public decimal UnitSellingPrice { get; set; }
        public string ExtOrderRef { get; set; }
        public string CompanyID { get; set; }
    }
}
