/*
 * Identifies a sales-order line by order number, stock code and item number, with a decimal
 * quantity to check.
 */
namespace Galvavio.Common.DTO
{
    public class SalesOrderCheckDTO
    {
        public int OrderNumber { get; set; }
        public string StockCode { get; set; }
        public short ItemNumber { get; set; }
        public decimal Quantity { get; set; }
    }
}
