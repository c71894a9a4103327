/*
 * Holds one content line of a pallet, linked by BSMWarehousePalletID, repeating the stock, lot,
 * barcode, expiry, quantity and in/out date fields of BSMWarehousePallet without UniqueID.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehousePalletContent
    {
        public long ID { get; set; }
        public long BSMWarehousePalletID { get; set; }
        public long StockID { get; set; }
        public string StockCode { get; set; }
        public string LotNumber { get; set; }
        public string ContentBarcode { get; set; }
        public Nullable<System.DateTime> ExpDate { get; set; }
        /// <summary>
        /// Quantity is a non-nullable decimal, so an unset line reads as 0.
        /// </summary>
        public decimal Quantity { get; set; }
        public System.DateTime DateCreated { get; set; }
        public bool Deleted { get; set; }
        public Nullable<System.DateTime> DateIn { get; set; }
        public Nullable<System.DateTime> DateOut { get; set; }
        public string CompanyID { get; set; }
    }
}
