/*
 * Maps a barcode to a stock item by ID and by code, with an optional multiplier and a DeleteRecord
 * flag, per company.
 */
namespace Galvavio.Data.Core.DAL
{
    public class zBarcode
    {
        public string Barcode { get; set; }
        public long? StockID { get; set; }
        public string StockCode { get; set; }
        public decimal? Multiplier { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }
    }
}
