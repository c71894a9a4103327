/*
 * Holds the quantity of one stock item in one bin, optionally on a pallet, with a Deleted flag and
 * CompanyID.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehouseBinStock
    {
        public long ID { get; set; }
        public long StockID { get; set; }
        public long BSMWarehouseBinID { get; set; }
        /// <summary>
        /// BSMPalletID is nullable, so a row need not name a pallet.
        /// </summary>
        public Nullable<long> BSMPalletID { get; set; }
        public string StockCode { get; set; }
        public decimal Quantity { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
    }
}
