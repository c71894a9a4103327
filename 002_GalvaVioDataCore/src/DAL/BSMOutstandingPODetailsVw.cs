/*
 * Data holder for one order line with ordered, allocated, delivered, despatched and outstanding
 * quantities plus tracking flags and project and cost code references. QtyOutstanding is stored,
 * not computed here from the other quantities.
 */
namespace Galvavio.Data.Core.DAL
{
	public class BSMOutstandingPODetailsVw
	{
		public long POPItemID { get; set; }
		public long POPOrderID { get; set; }
		public int? OrderNumber { get; set; }
		public System.DateTime? OrderDate { get; set; }
		public string StockCode { get; set; }
		public string Description { get; set; }
		public string SupplierPartNumber { get; set; }
		public double? QtyOrder { get; set; }
		public double? QtyAllocated { get; set; }
		public double? QtyDelivered { get; set; }
		public double? QtyDespatch { get; set; }
		public long StockID { get; set; }
		public string Location { get; set; }
		public int? LineCount { get; set; }
		public short? ItemNumber { get; set; }
		public double? QtyOutstanding { get; set; }
		public bool LotTracked { get; set; }
		public bool SerialTracked { get; set; }
		/// <summary>
		/// ExpiryDate is a bool flag, not a date value.
		/// </summary>
		public bool ExpiryDate { get; set; }
		public bool TrackOnDespatch { get; set; }
		public bool TrackOnReceipt { get; set; }
		public string ProjectReference { get; set; }
		public string CostCodeReference { get; set; }
		/// <summary>
		/// QuantityReceived is a non-nullable double, unlike the Qty fields, so it reads 0 rather
		/// than null when unset.
		/// </summary>
		public double QuantityReceived { get; set; }
		public long ProjectID { get; set; }
		public long CostCodeID { get; set; }
	}
}
