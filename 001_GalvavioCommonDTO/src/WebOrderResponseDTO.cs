/*
 * Returns an order ID together with a result string.
 */
namespace Galvavio.Common.DTO
{
    public class WebOrderResponseDTO
    {
        public long OrderID { get; set; }
        public string Result { get; set; }
    }
}
