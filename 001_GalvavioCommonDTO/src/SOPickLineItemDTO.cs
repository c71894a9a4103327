/*
 * Extends ItemDTO with one pick line's order links, quantities, stock levels, price, batch and
 * tracking flags, and derives whether the item is tracked.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class SOPickLineItemDTO : ItemDTO
    {
        public long ID { get; set; }
        public long OrderID { get; set; }
        public long LineItemID { get; set; }
        public int OrderNumber { get; set; }
        public string AccountRef { get; set; }
        public int PrintedCode { get; set; }
        /// <summary>
        /// Quantities here are non-nullable doubles that default to 0, so values mapped from the
        /// nullable ones in SOLineDTO need a fallback for null.
        /// </summary>
        public double QtyAllocated { get; set; }
        public double QtyDelivered { get; set; }
        public double QtyDespatch { get; set; }
        public double QtyUnAllocated { get; set; }
        public double QtyUnDespatch { get; set; }
        public double QtyPicked { get; set; }
        public double QtyPick { get; set; }
        /// <summary>
        /// QtyReceipt and QtyOutstanding are decimal, unlike the double quantities above.
        /// </summary>
        public decimal QtyReceipt { get; set; }
        public decimal QtyOutstanding { get; set; }
        public bool IsConfirmedPick { get; set; }
        public System.Int16 ItemNumber { get; set; }
        public decimal DespatchPendingQty { get; set; }
        public double StockQtyInStock { get; set; }
        public double StockQtyAllocated { get; set; }
        public double FreeStock { get; set; }
        public string ExtOrderRef { get; set; }
        public decimal UnitSellingPrice { get; set; }
        public decimal LineTotal { get; set; }
        public long StockID { get; set; }
        public string BatchReference { get; set; }
        public long PickID { get; set; }
        public bool LotTracked { get; set; }
        public bool SerialTracked { get; set; }
        public bool TrackOnReceipt { get; set; }
        public bool TrackOnDespatch { get; set; }
        public bool ExpiryDate { get; set; }

        /// <summary>
        /// True when serial or lot tracking is on, whatever TrackOnReceipt and TrackOnDespatch
        /// hold; for example, LotTracked true gives true.
        /// </summary>
        public bool IsTrackedItem {
            get {
                return SerialTracked || LotTracked;
            }
        }
    }
}
