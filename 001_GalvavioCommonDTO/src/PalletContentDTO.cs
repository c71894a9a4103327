/*
 * Describes one content record on a pallet. It links the pallet, production, pallet type and
 * status, and stock item, and holds case counts, a lot number and optional dates. It also has four
 * description lines and optional IDs for a bin location, bin item, traceable item and failed-QC
 * reason.
 */
namespace Galvavio.Common.DTO
{
    public class PalletContentDTO
    {
        public long BSMPalletContentID { get; set; }
        public long BSMPalletID { get; set; }
        public long BSMProductionID { get; set; }
        public long BSMPalletTypeID { get; set; }
        public long BSMPalletStatusID { get; set; }
        public long BSMProductionStatusID { get; set; }
        public long BSMProductionTypeID { get; set; }
        public long StockItemID { get; set; }

		public string PalletStatus { get; set; }
		public string PalletTypeName { get; set; }
		public string PalletTypeDescription { get; set; }
		public int PalletTypeCaseCapacity { get; set; }
		public int NumberOfCases { get; set; }
		public string LotNumber { get; set; }
		public int ProductionNumberOfCases { get; set; }

		/// <summary>
		/// Each date is nullable, so null means that kind of date was not recorded for this
		/// content.
		/// </summary>
		public System.DateTime? ProductionDate { get; set; }
		public System.DateTime? BestBeforeDate { get; set; }
		public System.DateTime? PackagingDate { get; set; }
		public System.DateTime? SellByDate { get; set; }
		public System.DateTime? ExpirationDate { get; set; }

		public string Description1 { get; set; }
		public string Description2 { get; set; }
		public string Description3 { get; set; }
		public string Description4 { get; set; }

		/// <summary>
		/// These links are nullable, so a content record can exist without a bin location or bin
		/// item.
		/// </summary>
		public long? BSMBinLocationID { get; set; }
		public long? BinItemID { get; set; }
		public bool BulkBreak { get; set; } = false;
		public long? TraceableItemID { get; set; }

        public long? BSMFailedQCReasonID { get; set; }
        public int RemainingCases { get; set; }
	}
}
