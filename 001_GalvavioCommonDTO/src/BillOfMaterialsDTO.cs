namespace Galvavio.Common.DTO
{
    /// <summary>
    /// One component of a finished good with its stock position. Names and types match the
    /// columns of the SQL in BillOfMaterialsBLL, since SqlQuery maps by name.
    /// </summary>
    public class BillOfMaterialsDTO
    {
        public string FinishedGoodCode { get; set; }
        public string ComponentCode { get; set; }
        public string ComponentDescription { get; set; }
        public decimal? BuildQty { get; set; }
        public double? QtyInStock { get; set; }
        public double? QtyAllocated { get; set; }
        public decimal InUseBuildQty { get; set; }
        public double? FreeStock { get; set; }
        public long StockID { get; set; }
        public decimal? QuantityRequired { get; set; }
    }
}
