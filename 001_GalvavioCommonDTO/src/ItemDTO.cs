/*
 * Holds a stock item's ID, code, description and location with its stock quantities. QtyOnOrder
 * and QtyInStock are nullable, while QtyOrder and SalesOrderQtyOrdered default to zero.
 */
namespace Galvavio.Common.DTO
{
  public class ItemDTO
  {
    public long StockID { get; set; }
    public string Description { get; set; }
    public string StockCode { get; set; }
    public string Location { get; set; }
    public double? QtyOnOrder { get; set; }
    public double QtyOrder { get; set; }
    public double SalesOrderQtyOrdered { get; set; }
    public double? QtyInStock { get; set; }
  }
}
