/*
 * Represents a pallet with its stock item, production, type and status details, dates, bin
 * location and the list of content records on it. The pallet ID and stock item ID can be set only
 * through the constructor and cannot change afterwards, while every other property has a public
 * setter. Many field names repeat those on PalletContentDTO, the type held in PalletContentList.
 */
using System.Collections.Generic;

namespace Galvavio.Common.DTO
{
    public class PalletDTO
    {
        /// <summary>
        /// Stores the list reference as given; a null list is accepted, so code that reads
        /// PalletContentList must allow for null.
        /// </summary>
        public PalletDTO(long bsmPalletId, long stockItemId, List<PalletContentDTO> palletContentList)
        {
            this.BSMPalletID = bsmPalletId;
            this.StockItemID = stockItemId;
            this.PalletContentList = palletContentList;
        }

        /// <summary>
        /// Internal pallet ID. Primary key
        /// </summary>
        public long BSMPalletID { get; private set; }

        /// <summary>
        /// Current content linked StockItem ID.
        /// </summary>
        public long StockItemID { get; private set; }

        // Start: Production related properties
        public long BSMProductionID { get; set; }
        public long BSMPalletTypeID { get; set; }
        public long BSMPalletStatusID { get; set; }
        public bool BulkBreak { get; set; }
        public long BSMPalletContentID { get; set; }
        public long BSMProductionTypeID { get; set; }

        public string PalletStatus { get; set; }
        public string PalletTypeName { get; set; }
        public string PalletTypeDescription { get; set; }
        public int PalletTypeCaseCapacity { get; set; }
        public int PalletNumberOfCases { get; set; }



        public string LotNumber { get; set; }
        public int ProductionNumberOfCases { get; set; }
        public int RemainingCases { get; set; }

        public string Description1 { get; set; }
        public string Description2 { get; set; }
        public string Description3 { get; set; }
        public string Description4 { get; set; }
        public long? TraceableItemID { get; set; }
        // End: Production related properties

        public System.DateTime? ProductionDate { get; set; }
        public System.DateTime? BestBeforeDate { get; set; }
        public System.DateTime? PackagingDate { get; set; }
        public System.DateTime? SellByDate { get; set; }
        public System.DateTime? ExpirationDate { get; set; }

        // Start: Bin location related properties
        public long? BSMBinLocationID { get; set; }
        public long? BinItemID { get; set; }
        // End: Bin location related properties

        public long? BSMFailedQCReasonID { get; set; }
        /// <summary>
        /// Public setter, so the content list can be replaced after construction even though the
        /// two IDs cannot.
        /// </summary>
        public List<PalletContentDTO> PalletContentList { get; set; }
    }
}
