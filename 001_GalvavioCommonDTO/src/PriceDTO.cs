/*
 * Lists a stock item's price for one customer along with its category, department, web catalogue
 * fields, free stock, quantity on order and country of origin.
 */
namespace Galvavio.Common.DTO
{
    public class PriceDTO
    {
        public long CustomerID { get; set; }
        public long StockID { get; set; }
        public short StockCategory { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public double FreeStockQuantity { get; set; }
        public string WebCategory1 { get; set; }
        public string WebCategory2 { get; set; }
        public string WebCategory3 { get; set; }
        public string WebDescription { get; set; }
        public string PriceType { get; set; }
        public string DeptName { get; set; }
        public string StockCategoryName { get; set; }
        public double QtyOnOrder { get; set; }
        public double Price { get; set; }
        public string CountryOfOrigin { get; set; }
        /// <summary>
        /// Held as a short rather than a bool, so it can carry any short value.
        /// </summary>
        public short WebPublish { get; set; }
    }
}
