/*
 * Describes one despatch line: the ordered stock item, its quantities at each stage, stock levels,
 * pricing and tracking flags. It has the same members as SOLineDTO and SOOrderDTO, but no
 * conversion between them exists here.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class SODespatchLineDTO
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
        /// QuantityPicked is a non-nullable double that starts at 0, unlike the nullable quantities
        /// above.
        /// </summary>
        public double QuantityPicked { get; set; }
        public Nullable<short> OrderTypeCode { get; set; }
        public Nullable<short> ItemNumber { get; set; }
        public System.Boolean LotTracked { get; set; }
        public System.Boolean SerialTracked { get; set; }
        /// <summary>
        /// DespatchPendingQty is decimal while the other quantities are double, so arithmetic that
        /// mixes them needs an explicit cast.
        /// </summary>
        public decimal DespatchPendingQty { get; set; }
        public Nullable<double> StockQtyInStock { get; set; }
        public Nullable<double> StockQtyAllocated { get; set; }
        public Nullable<double> FreeStock { get; set; }
        public string ExtOrderRef { get; set; }

        /// <summary>
        /// PickableQuantity is nullable and stored separately; this class does not compute it from
        /// the quantities above.
        /// </summary>
        public Nullable<double> PickableQuantity { get; set; }
        public decimal UnitSellingPrice { get; set; }
        public decimal LineTotal { get; set; }
        /// <summary>
        /// ExpiryDate is a Boolean flag, not a date value.
        /// </summary>
        public System.Boolean ExpiryDate { get; set; }
        public System.Boolean TrackOnReceipt { get; set; }
        public System.Boolean TrackOnDespatch { get; set; }
    }
}
