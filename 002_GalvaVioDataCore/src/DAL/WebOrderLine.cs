/*
 * Holds one line of a web order, tied to its order by OrderID, with a stock code, a description,
 * two comments and a non-nullable quantity.
 */
namespace Galvavio.Data.Core.DAL
{
    public class WebOrderLine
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
