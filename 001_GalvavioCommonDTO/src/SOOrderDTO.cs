/*
 * Holds an order's fields at the level of one stock item: order number, account and date alongside
 * that item's quantities, stock levels, price and tracking flags.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class SOOrderDTO
    {
        /// <summary>
        /// ID, SOPItemID and StockID are separate long keys, and none is derived from another here.
        /// </summary>
        public long ID { get; set; }
        public long SOPItemID { get; set; }
        public long StockID { get; set; }
        public int OrderNumber { get; set; }
        public string AccountRef { get; set; }
        public Nullable<System.DateTime> OrderDate { get; set; }
        public string DESCRIPTION { get; set; }
        public string StockCode { get; set; }
        public string Location { get; set; }
        public Nullable<short> PrintedCode { get; set; }
        public Nullable<double> SalesOrderQtyOrdered { get; set; }
        public Nullable<double> QtyOrder { get; set; }
        public Nullable<double> QtyAllocated { get; set; }
        public Nullable<double> QtyDelivered { get; set; }
        public Nullable<double> QtyDespatch { get; set; }
        public Nullable<double> UnAllocatedQuantity { get; set; }
        public Nullable<double> UnDispatchedQuantity { get; set; }
        public Nullable<double> DespatchQuantity { get; set; }
        /// <summary>
        /// QuantityPicked defaults to 0 because it is a plain double, while the nullable quantities
        /// default to null.
        /// </summary>
        public double QuantityPicked { get; set; }
        public Nullable<short> OrderTypeCode { get; set; }
        public Nullable<short> ItemNumber { get; set; }
        public System.Boolean LotTracked { get; set; }
        public System.Boolean SerialTracked { get; set; }
        /// <summary>
        /// DespatchPendingQty, UnitSellingPrice and LineTotal are decimal, while the quantities
        /// above are double.
        /// </summary>
        public decimal DespatchPendingQty { get; set; }
        public Nullable<double> StockQtyInStock { get; set; }
        public Nullable<double> StockQtyAllocated { get; set; }
        public Nullable<double> FreeStock { get; set; }
        public string ExtOrderRef { get; set; }

        public Nullable<double> PickableQuantity { get; set; }
        public decimal UnitSellingPrice { get; set; }
        public decimal LineTotal { get; set; }
        /// <summary>
        /// ExpiryDate, like the tracking fields beside it, is a Boolean flag.
        /// </summary>
        public System.Boolean ExpiryDate { get; set; }
        public System.Boolean TrackOnReceipt { get; set; }
        public System.Boolean TrackOnDespatch { get; set; }
    }
}
