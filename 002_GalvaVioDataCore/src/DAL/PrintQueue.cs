/*
 * Holds one PrintQueue entry; BarcodeID and Quantity are non-nullable, so each reads 0 on a new
 * instance.
 */
namespace Galvavio.Data.Core.DAL
{
    public partial class PrintQueue
    {
        public long ID { get; set; }
        public long BarcodeID { get; set; }
        public int Quantity { get; set; }
        public string CompanyID { get; set; }
    }

}
