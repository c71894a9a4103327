/*
 * Describes one pallet of a stock item: unique ID, lot, content barcode, expiry, in and out dates,
 * quantity, location name and an optional bin.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class WarehousePalletDTO
    {
        public long ID { get; set; }
        public string UniqueID { get; set; }
        public long StockID { get; set; }
        public string StockCode { get; set; }
        public string LotNumber { get; set; }
        public string ContentBarcode { get; set; }
        public DateTime? ExpDate { get; set; }
        public DateTime? DateIn { get; set; }
        public DateTime? DateOut { get; set; }
        /// <summary>
        /// Quantity is non-nullable, while BSMWarehouseBinID is nullable, so a pallet can carry no
        /// bin.
        /// </summary>
        public decimal Quantity { get; set; }
        public DateTime? DateCreated { get; set; }
        public bool Deleted { get; set; }
        public string LocationName { get; set; }
        public long? BSMWarehouseBinID { get; set; }
    }
}
