/*
 * Holds a priced line for one stock item. It carries the quantity and free stock, unit selling and
 * discounted prices, discount values, percentages and method, the VAT rate, and totals for
 * discount, net, VAT and gross. All of these are plain settable properties, and nothing here
 * computes one value from another.
 */
namespace Galvavio.Common.DTO
{
    public class PriceItemDTO
    {
        public long StockID { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }             
        public double Quantity { get; set; }                 
        public double FreeStock { get; set; }
        public double UnitSellingPrice { get; set; }  
        public double UnitDiscountValue { get; set; }   
        public double UnitDiscountPercent { get; set; } 
        public double UnitQtyBasedDiscountPercent { get; set; }
        public double UnitDiscountedPrice { get; set; } 
        public string DiscountMethod { get; set; }   
        public double VatRate{ get; set; }           
        public double TotalDiscountValue { get; set; } 
        public double TotalNetValue { get; set; } 
        public double TotalVatValue { get; set; } 
        public double TotalGrossValue { get; set; }
    }
}
