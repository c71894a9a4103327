/*
 * Holds one stock record: codes and descriptions, supplier, location and commodity details, web
 * display fields, department, tax and category values, prices, stock quantities, key dates,
 * weight, component and barcode data, audit dates and a company key. Numbers are mostly nullable
 * doubles and shorts, so null marks a missing value rather than 0. Only ID, ThisRecord,
 * DeleteRecord and Inactive are non-nullable value types. The class computes nothing, so derived
 * figures such as available quantity are left to callers.
 */
using Galvavio.Common;
using CoreBase.Data.EF;
using System;

namespace Galvavio.Data.Core.DAL
{
    public class zStock
    {
        public long ID {  get; set; }
        public string StockCode {  get; set; }
        public string Description {  get; set; }
        public string UnitOfSale {  get; set; }
        public string NominalCode {  get; set; }
        public string SupplierRef {  get; set; }
        public string SupplierPartNumber {  get; set; }
        public string Location {  get; set; }
        public string CommodityCode {  get; set; }
        /// <summary>
        /// SalesPrice and the three cost prices below are nullable doubles. In other classes here,
        /// prices are decimals, so converting between them needs a cast and can lose precision.
        /// </summary>
        public Nullable<double> SalesPrice {  get; set; }
        public string WebDescription {  get; set; }
        public string WebDetails {  get; set; }
        public string WebCategory1 {  get; set; }
        public string WebCategory2 {  get; set; }
        public string WebCategory3 {  get; set; }
        public string WebImageFile {  get; set; }
        /// <summary>
        /// These indicator values are nullable shorts rather than bools, so code must compare them
        /// against numbers and handle null.
        /// </summary>
        public Nullable<short> WebPublish {  get; set; }
        public Nullable<short> WebSpecial {  get; set; }
        public string IntrastatCommodityCode {  get; set; }
        public string IntrastatImportDuty {  get; set; }
        public Nullable<short> IgnoreStockLevelFlag {  get; set; }
        public Nullable<short> DeptNumber {  get; set; }
        public string DeptName {  get; set; }
        public string TaxCode {  get; set; }
        public Nullable<short> AssemblyLevel {  get; set; }
        public Nullable<short> LinkLevel {  get; set; }
        public Nullable<short> StockCategory {  get; set; }
        public string StockCategoryName {  get; set; }
        public Nullable<System.DateTime> StockTakeDate {  get; set; }
        public Nullable<double> LastPurchasePrice {  get; set; }
        public Nullable<double> LastDiscountPurchasePrice {  get; set; }
        public Nullable<double> AverageCostPrice {  get; set; }
        /// <summary>
        /// The stock quantities are stored as given, and nothing relates QtyInStock, QtyOnOrder and
        /// QtyAllocated to one another.
        /// </summary>
        public Nullable<double> QtyInStock {  get; set; }
        public Nullable<double> QtyOnOrder {  get; set; }
        public Nullable<double> QtyAllocated {  get; set; }
        public Nullable<double> QtyLastOrder {  get; set; }
        public Nullable<double> QtyReorder {  get; set; }
        public Nullable<double> QtyReorderLevel {  get; set; }
        public Nullable<double> QtyLastStockTake {  get; set; }
        public Nullable<double> QtyMakeup {  get; set; }
        public Nullable<System.DateTime> LastSaleDate {  get; set; }
        public Nullable<System.DateTime> LastPurchaseDate {  get; set; }
        public Nullable<double> UnitWeight {  get; set; }
        /// <summary>
        /// HasNoComponents is a nullable short while HasBom is a string, so the two are read
        /// differently and can disagree.
        /// </summary>
        public Nullable<short> HasNoComponents {  get; set; }
        public string HasBom {  get; set; }
        public string Barcode {  get; set; }
        public Nullable<System.DateTime> CreatedDate {  get; set; }
        public Nullable<System.DateTime> ModifiedDate {  get; set; }
        public bool DeleteRecord {  get; set; }
        /// <summary>
        /// A non-nullable long separate from the ID key, and it defaults to 0 when unset.
        /// </summary>
        public long ThisRecord { get; set; }
        /// <summary>
        /// Inactive and DeleteRecord are separate non-nullable bools that both default to false.
        /// </summary>
        public bool Inactive { get; set; }
        public string CompanyID { get; set; }
        public string CountryOfOrigin { get; set; }
    }
}
