/*
 * Describes one sales order line for web use, combining order and stock details with nullable
 * double quantities for ordered, allocated, delivered, despatched, free and pickable amounts,
 * tracking flags and pricing.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class WebSOLineDTO
    {
        public long ID { get; set; }
        public long SOPItemID { get; set; }
        public long StockID { get; set; }
        public int OrderNumber { get; set; }
        public string AccountRef { get; set; }
        public DateTime? OrderDate { get; set; }
        public string DESCRIPTION { get; set; }
        public string StockCode { get; set; }
        public string Location { get; set; }
        public short? PrintedCode { get; set; }
        public double? SalesOrderQtyOrdered { get; set; }
        public double? QtyOrder { get; set; }
        public double? QtyAllocated { get; set; }
        public double? QtyDelivered { get; set; }
        public double? QtyDespatch { get; set; }
        public double? UnAllocatedQuantity { get; set; }
        public double? UnDispatchedQuantity { get; set; }
        public double? DespatchQuantity { get; set; }
        /// <summary>
        /// QuantityPicked is a non-nullable double and DespatchPendingQty a decimal, unlike the
        /// nullable doubles around them, so combining them needs a conversion.
        /// </summary>
        public double QuantityPicked { get; set; }
        public short? OrderTypeCode { get; set; }
        public short? ItemNumber { get; set; }
        /// <summary>
        /// LotTracked, SerialTracked, TrackOnReceipt and TrackOnDespatch are independent flags;
        /// nothing in this type ties them together.
        /// </summary>
        public bool LotTracked { get; set; }
        public bool SerialTracked { get; set; }
        public decimal DespatchPendingQty { get; set; }
        public double? StockQtyInStock { get; set; }
        public double? StockQtyAllocated { get; set; }
        public double? FreeStock { get; set; }
        public string ExtOrderRef { get; set; }
        public double? PickableQuantity { get; set; }
        public decimal UnitSellingPrice { get; set; }
        public decimal LineTotal { get; set; }
        /// <summary>
        /// ExpiryDate is a bool flag here, not a date.
        /// </summary>
        public bool ExpiryDate { get; set; }
        public bool TrackOnReceipt { get; set; }
        public bool TrackOnDespatch { get; set; }
    }
}
