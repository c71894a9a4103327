using System;

namespace Galvavio.Common.DTO
{
    /// <summary>
    /// A bin movement, mapped onto BSMWarehouseBinActivity. ActivityType: In 1, MoveOut 2,
    /// MoveIn 3, Out 5.
    /// </summary>
    public class BinActivityDTO
    {
        public long ID { get; set; }
        public long StockID { get; set; }
        public long? BSMWarehouseBinID { get; set; }
        public long? BSMPalletID { get; set; }
        public string StockCode { get; set; }
        public DateTime? TransactionDate { get; set; }
        public decimal Quantity { get; set; }
        public int? ActivityType { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CompanyID { get; set; }
    }
}
