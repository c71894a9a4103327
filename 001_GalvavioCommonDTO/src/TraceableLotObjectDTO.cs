/*
 * Holds a lot number and a quantity, with the expiry date kept as a string rather than a DateTime.
 */
namespace Galvavio.Common.DTO
{
    public class TraceableLotObjectDTO
    {
        public string LotNumber { get; set; }
        public string ExpiryDate { get; set; }
        public decimal Qty { get; set; }
    }
}
