/*
 * Holds one web order line: its order ID, stock code, description, two comments and a quantity
 * held as a double.
 */
namespace Galvavio.Common.DTO
{
    public class WebOrderLineDTO
    {
        public long ID { get; set; }
        public long OrderID { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public double Quantity { get; set; }
    }
}
