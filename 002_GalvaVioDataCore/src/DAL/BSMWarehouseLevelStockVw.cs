/*
 * Holds one bin-stock row with its bin location, level and space, the stock code and description,
 * a pallet ID and a UniqueID string.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehouseLevelStockVw
    {
        public long WarehouseBinStockID { get; set; }
        public long WarehouseBinID { get; set; }
        public long StockID { get; set; }
        public Nullable<long> PalletID { get; set; }
        public string BinLocationName { get; set; }
        public string ColumnCode { get; set; }
        public int BinLevel { get; set; }
        public int BinSpace { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Quantity and Deleted are nullable here, unlike the non-nullable pair on
        /// BSMWarehouseBinStock, so readers must handle null.
        /// </summary>
        public Nullable<decimal> Quantity { get; set; }
        public Nullable<bool> Deleted { get; set; }
        public string UniqueID { get; set; }
    }
}
