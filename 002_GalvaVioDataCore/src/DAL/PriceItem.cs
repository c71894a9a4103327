/*
 * Holds one PriceItem row as public auto-properties with no behaviour. StockID and StockCode are
 * both stored, and nothing keeps them consistent.
 */
using System;



namespace Galvavio.Data.Core.DAL
{
    public partial class PriceItem
    {
        public long ID { get; set; }
        public Nullable<long> StockID { get; set; }
        public string PriceItemCode { get; set; }
        public string PriceListCode { get; set; }
        public string PriceType { get; set; }
        public string StockCode { get; set; }
        /// <summary>
        /// Quantity and Price are separate nullable decimals, and neither reads 0 by default.
        /// </summary>
        public Nullable<decimal> Quantity { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
        /// <summary>
        /// CalcMethod and RounderMethod are nullable ints with no meaning defined in this class.
        /// CalcValue and the Rounder values are stored only, and no price is computed from them
        /// here.
        /// </summary>
        public Nullable<int> CalcMethod { get; set; }
        public Nullable<decimal> CalcValue { get; set; }
        public Nullable<int> RounderMethod { get; set; }
        public Nullable<decimal> RounderDirection { get; set; }
        public Nullable<decimal> RounderMultipleOf { get; set; }
        public Nullable<decimal> RounderAdjustment { get; set; }
    }

}
