/*
 * Holds one price entry: stock link, item and list codes, price type, quantity, price, audit dates
 * and a company key. It also stores raw calculation and rounding settings. No property is
 * validated or applied here.
 */
using Galvavio.Common;
using CoreBase.Data.EF;
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zPriceItem
    {
        public long ID { get; set; }
        public Nullable<long> StockID { get; set; }
        public string PriceItemCode { get; set; }
        public string PriceListCode { get; set; }
        public string PriceType { get; set; }
        public string StockCode { get; set; }
        public Nullable<decimal> Quantity { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }
        /// <summary>
        /// The calculation and rounding values are kept as raw integers and decimals, and nothing
        /// in this class interprets them or applies them to Price.
        /// </summary>
        public Nullable<int> CalcMethod { get; set; }
        public Nullable<decimal> CalcValue { get; set; }
        public Nullable<int> RounderMethod { get; set; }
        public Nullable<decimal> RounderDirection { get; set; }
        public Nullable<decimal> RounderMultipleOf { get; set; }
        public Nullable<decimal> RounderAdjustment { get; set; }
    }
}
