/*
 * Holds one web activity row joined with the stock description, account reference, customer name
 * and user name.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMWebActivityVw
    {
        public long ID { get; set; }
        public long StockID { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string LotNumber { get; set; }
        /// <summary>
        /// ExpiryDate stays a string, as on BSMWebActivity, so no date arithmetic applies without
        /// parsing.
        /// </summary>
        public string ExpiryDate { get; set; }
        public string AccountRef { get; set; }
        public string CustomerName { get; set; }
        public string UserName { get; set; }
        public System.DateTime TransactionDate { get; set; }
        public string BatchReference { get; set; }
    }
}
