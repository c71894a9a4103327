/*
 * Holds one stock category, with its number, name, delete marker and company key.
 */
using Galvavio.Common;
using CoreBase.Data.EF;

namespace Galvavio.Data.Core.DAL
{
    public class zStockCategory
    {
        public long ID {  get; set; }
        /// <summary>
        /// A non-nullable short, and the same type as the nullable zStock.StockCategory.
        /// </summary>
        public short Number {  get; set; }
        public string Name {  get; set; }
        public bool DeleteRecord {  get; set; }
        public string CompanyID { get; set; }
    }
}
