/*
 * Holds one zSOP line: order and item numbers, text and comments, quantities, delivery, due and
 * audit dates, price and total, an external reference and a company key. Unlike zPOPItem,
 * OrderNumber is non-nullable here. The quantities are nullable doubles, while the money values
 * are non-nullable decimals.
 */
using Galvavio.Common;
using CoreBase.Data.EF;
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zSOPItem
    {
        public long ID { get; set; }
        /// <summary>
        /// Non-nullable, so an unset order number reads as 0.
        /// </summary>
        public int OrderNumber { get; set; }
        public Nullable<short> ItemNumber { get; set; }
        public string JobNumber { get; set; }
        public Nullable<short> ServiceFlag { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
        public string StockCode { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string UnitOfSale { get; set; }
        public Nullable<double> QtyOrder { get; set; }
        public Nullable<double> QtyAllocated { get; set; }
        public Nullable<double> QtyDelivered { get; set; }
        public Nullable<double> QtyDespatch { get; set; }
        /// <summary>
        /// A nullable double like the other quantities, and it stays null until it is set.
        /// </summary>
        public Nullable<double> QtyLastDespatch { get; set; }
        public Nullable<System.DateTime> DeliveryDate { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public bool DeleteRecord { get; set; }
        /// <summary>
        /// LineTotal and UnitSellingPrice are not derived from QtyOrder, and nothing here keeps
        /// them consistent with each other.
        /// </summary>
        public decimal LineTotal { get; set; }
        public decimal UnitSellingPrice { get; set; }
        public string ExtOrderRef { get; set; }
        public string CompanyID { get; set; }
    }
}
