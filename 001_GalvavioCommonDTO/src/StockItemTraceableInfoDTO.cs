/*
 * Describes a traceable item's type and its date and number recording rules.
 */
namespace Galvavio.Common.DTO
{
    public class StockItemTraceableInfoDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public long TraceableTypeID { get; set; }
        public bool UsesUseByDate { get; set; }
        public bool RecordNosOnGoodsReceived { get; set; }
        public bool UsesSellByDate { get; set; }
        public bool AllowDuplicateNumbers { get; set; }
        /// <summary>
        /// These flags are nullable, so null can mean unknown, unlike the non-null flags on
        /// StockItemDTO.
        /// </summary>
        public bool? LotTracked { get; set; }
        public bool? SerialTracked { get; set; }
        public bool? TrackOnDespatch { get; set; }
        public bool? ExpiryDate { get; set; }
    }
}
