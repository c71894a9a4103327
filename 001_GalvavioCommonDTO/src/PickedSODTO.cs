/*
 * Describes one picked sales-order line. It holds order and customer references, the stock item
 * and its location, the order quantities and stock levels, the picked and pending despatch
 * quantities, pricing and tracking flags. Order and stock quantities are nullable doubles, while
 * picked and pending quantities and prices are decimals. C# has no implicit conversion between
 * double and decimal, so arithmetic that mixes them needs an explicit cast.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class PickedSODTO
    {
        public long ID { get; set; }
        public long SOPItemID { get; set; }
        public long StockID { get; set; }
        public int OrderNumber { get; set; }
        public string AccountRef { get; set; }
        public Nullable<DateTime> OrderDate { get; set; }
        public string DESCRIPTION { get; set; }
        public string StockCode { get; set; }
        public string Location { get; set; }
        public Nullable<short> PrintedCode { get; set;}
        public Nullable<double> SalesOrderQtyOrdered { get; set; }
        public Nullable<double> QtyOrder { get; set; }
        public Nullable<double> QtyAllocated { get; set; }
        public Nullable<double> QtyDelivered { get; set; }
        public Nullable<double> QtyDespatch { get; set; }
        public Nullable<double> UnAllocatedQuantity { get; set; }
        public Nullable<double> UnDispatchedQuantity { get; set; }
        public Nullable<double> DespatchQuantity { get; set; }
        /// <summary>
        /// Non-nullable, so this reads 0 until a picked quantity is set.
        /// </summary>
        public decimal QuantityPicked { get; set; }
        public Nullable<short> OrderTypeCode { get; set; }
        public Nullable<short> ItemNumber { get; set; }
        public bool LotTracked { get; set; }
        public bool SerialTracked { get; set; }
        public decimal DespatchPendingQty { get; set; }
        public Nullable<double> StockQtyInStock { get; set; }
        public Nullable<double> StockQtyAllocated { get; set; }
        public Nullable<double> FreeStock { get; set; }   
        public string ExtOrderRef { get; set; }
        public Nullable<double> PickableQuantity { get; set; }
        public decimal UnitSellingPrice { get; set; }
        public decimal LineTotal { get; set; }
        /// <summary>
        /// A flag for expiry tracking, not a date value.
        /// </summary>
        public bool ExpiryDate { get; set; }
        public bool TrackOnReceipt { get; set; }
        public bool TrackOnDespatch { get; set; }
        
    }
}
