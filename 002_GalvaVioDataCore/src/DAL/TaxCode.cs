/*
 * Holds one tax code row per company. The code text sits in TaxCode1, apart from the numeric
 * TaxCodeID, and both the rate and the related rate are nullable doubles.
 */
namespace Galvavio.Data.Core.DAL
{
    public class TaxCode
    {
        public long ID { get; set; }
        public string TaxCode1 { get; set; }
        public short? TaxCodeID { get; set; }
        public string Description { get; set; }
        public double? TaxRate { get; set; }
        public short? VatInclude { get; set; }
        public short? EuroSales { get; set; }
        public short? EuroPurchase { get; set; }
        public short? RelatedCode { get; set; }
        public double? RelatedRate { get; set; }
        public short? ISReversedCharge { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
    }
}
