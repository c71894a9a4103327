/*
 * Entity that links a barcode string (Barcode1) to a stock item by StockID and StockCode, with an
 * optional Multiplier, a Deleted flag and two barcode-type flags.
 */
namespace Galvavio.Data.Core.DAL
{
    public class Barcode
    {
        public long ID { get; set; }

        public string Barcode1 { get; set; }

        public long? StockID { get; set; }

        public string StockCode { get; set; }

        public decimal? Multiplier { get; set; }

        public bool Deleted { get; set; }

        public bool IsSageBarcode { get; set; }

        public bool IsGTINBarcode { get; set; }

        public string CompanyID { get; set; }
    }
}
