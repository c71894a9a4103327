/*
 * Records one quantity movement of a stock item, tied by ID to a bin and optionally a pallet, with
 * a transaction date, activity type and creation time.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehouseBinActivity
    {
        public long ID { get; set; }
        public long StockID { get; set; }
        public Nullable<long> BSMWarehouseBinID { get; set; }
        public Nullable<long> BSMPalletID { get; set; }
        public string StockCode { get; set; }
        public Nullable<System.DateTime> TransactionDate { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// ActivityType is a nullable int whose values are not defined in this class.
        /// </summary>
        public Nullable<int> ActivityType { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string CompanyID { get; set; }
    }
}
