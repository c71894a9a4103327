/*
 * Describes stock held in one warehouse bin, joining the bin's location name, column, level and
 * space with the stock code, description, optional pallet, quantity and deleted flag.
 */
namespace Galvavio.Common.DTO
{
    public class WarehouseLevelStockDTO 
    {
        public long WarehouseBinStockID { get; set; }
        public long WarehouseBinID { get; set; }
        public long StockID { get; set; }
        public long? PalletID { get; set; }
        public string BinLocationName { get; set; }
        public string ColumnCode { get; set; }
        public int BinLevel { get; set; }
        public int BinSpace { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public decimal? Quantity { get; set; }
        public string UniqueID { get; set; }
        /// <summary>
        /// Deleted is a nullable bool here, so null is a distinct state from false.
        /// </summary>
        public bool? Deleted { get; set; }

    }
}
