/*
 * Records one web activity row: batch reference, transaction time, stock item, lot and expiry, the
 * web user ID and a Confirmed flag.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMWebActivity
    {
        public long ID { get; set; }
        public string BatchReference { get; set; }
        public System.DateTime TransactionDate { get; set; }
        public long StockID { get; set; }
        public string StockCode { get; set; }
        public string LotNumber { get; set; }
        /// <summary>
        /// ExpiryDate is a string here, unlike the DateTime expiry fields elsewhere, so this class
        /// neither parses nor range-checks it.
        /// </summary>
        public string ExpiryDate { get; set; }
        public Nullable<long> WebUserID { get; set; }
        public bool Confirmed { get; set; }
        public string CompanyID { get; set; }
    }
}
