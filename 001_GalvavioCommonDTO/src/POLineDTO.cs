/*
 * Describes one purchase-order line. It holds the order identity, the stock item and its location,
 * and the quantities ordered, allocated, delivered, despatched and outstanding. It also holds the
 * tracking flags and the project and cost code the line is charged to.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class POLineDTO
    {
        public long POPItemID { get; set; }
        public long POPOrderID { get; set; }
        public Nullable<int> OrderNumber { get; set; }
        public Nullable<DateTime> OrderDate { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string SupplierPartNumber { get; set; }
        /// <summary>
        /// These order quantities are nullable, so null means no value was supplied, which is not
        /// the same as zero.
        /// </summary>
        public Nullable<double> QtyOrder { get; set; }
        public Nullable<double> QtyAllocated { get; set; }
        public Nullable<double> QtyDelivered { get; set; }
        public Nullable<double> QtyDespatch { get; set; }
        public long StockID { get; set; }
        public string Location { get; set; }
        public Nullable<int> LineCount { get; set; }
        public Nullable<short> ItemNumber { get; set; }
        public Nullable<Double> QtyOutstanding { get; set; }
        public bool LotTracked { get; set; }
        public bool SerialTracked { get; set; }
        /// <summary>
        /// A flag for whether the item tracks expiry dates, not a date value.
        /// </summary>
        public bool ExpiryDate { get; set; }
        public bool TrackOnDespatch { get; set; }
        public bool TrackOnReceipt { get; set; }
        /// <summary>
        /// Unlike the order quantities this is a plain double, so a new instance reads 0 until a
        /// received quantity is set.
        /// </summary>
        public double QuantityReceived { get; set; }
        public long ProjectID { get; set; }
        public long CostCodeID { get; set; }
        public string ProjectReference { get; set; }
        public string ProjectName { get; set; }
        public string CostCodeReference { get; set; }

    }
}
