/*
 * Holds an item code, description and barcode side by side, with no behaviour.
 */
namespace Galvavio.Data.Core.DAL.Entites
{
    public class PalletLabel
    {
        public string ItemCode { get; set; }
        public string Description { get; set; }
        public string Barcode { get; set; }
    }
}
