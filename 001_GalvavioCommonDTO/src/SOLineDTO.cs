/*
 * Models a sales order line with order, stock, quantity, price and tracking fields, and pairs a
 * line id with a picked quantity in a small struct.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class SOLineDTO
    {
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
        /// QuantityPicked is a double and never null, whereas SOLineQtyPair.PickedQty is decimal,
        /// so moving a value between them needs a conversion.
        /// </summary>
        public double QuantityPicked { get; set; }
        public Nullable<short> OrderTypeCode { get; set; }
        public Nullable<short> ItemNumber { get; set; }
        public System.Boolean LotTracked { get; set; }
        public System.Boolean SerialTracked { get; set; }
        public decimal DespatchPendingQty { get; set; }
        public Nullable<double> StockQtyInStock { get; set; }
        public Nullable<double> StockQtyAllocated { get; set; }
        public Nullable<double> FreeStock { get; set; }
        public string ExtOrderRef { get; set; }

        public Nullable<double> PickableQuantity { get; set; }
        public decimal UnitSellingPrice { get; set; }
        /// <summary>
        /// LineTotal is stored, not computed from UnitSellingPrice and a quantity.
        /// </summary>
        public decimal LineTotal { get; set; }
        public System.Boolean ExpiryDate { get; set; }
        public System.Boolean TrackOnReceipt { get; set; }
        public System.Boolean TrackOnDespatch { get; set; }
    }

    /// <summary>
    /// SOLineQtyPair is a value type, so assigning it or reading it from a list yields a copy, and
    /// changing PickedQty on that copy leaves the original unchanged. A default instance has
    /// SOLineId 0 and PickedQty 0.
    /// </summary>
    public struct SOLineQtyPair {
        public long SOLineId { get; set; }
        public decimal PickedQty { get; set; }
    }
}
