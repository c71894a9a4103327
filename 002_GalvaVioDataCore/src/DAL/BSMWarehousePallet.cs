/*
 * Describes one pallet of a single stock item: lot number, content barcode, expiry, quantity,
 * creation time, in and out dates, a UniqueID string and a Deleted flag.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehousePallet
    {
        public long ID { get; set; }
        public long StockID { get; set; }
        public string StockCode { get; set; }
        public string LotNumber { get; set; }
        public string ContentBarcode { get; set; }
        public Nullable<System.DateTime> ExpDate { get; set; }
        public decimal Quantity { get; set; }
        public System.DateTime DateCreated { get; set; }
        public bool Deleted { get; set; }
        /// <summary>
        /// DateIn and DateOut are both nullable and independent; no rule here orders them.
        /// </summary>
        public Nullable<System.DateTime> DateIn { get; set; }
        public Nullable<System.DateTime> DateOut { get; set; }
        public string UniqueID { get; set; }
        public string CompanyID { get; set; }
    }
}
