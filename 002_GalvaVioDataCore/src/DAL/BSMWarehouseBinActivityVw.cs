/*
 * Holds one bin-activity row joined with display text: the stock description, unit of sale,
 * supplier references, an Activity string next to the numeric ActivityType, and the bin's location
 * name and column code.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMWarehouseBinActivityVw
    {
        public long ID { get; set; }
        public Nullable<long> BSMWarehouseBinID { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string UnitOfSale { get; set; }
        public string SupplierRef { get; set; }
        public string SupplierPartNumber { get; set; }
        public Nullable<System.DateTime> TransactionDate { get; set; }
        /// <summary>
        /// Quantity is non-nullable, matching BSMWarehouseBinActivity.
        /// </summary>
        public decimal Quantity { get; set; }
        public Nullable<int> ActivityType { get; set; }
        public string Activity { get; set; }
        public string BinLocationName { get; set; }
        public string ColumnCode { get; set; }
    }
}
