/*
 * Pairs a FileImage byte array with a CompanyID string; both read null until assigned.
 */
namespace Galvavio.Data.Core.DAL
{
    public partial class NullStockImage
    {
        public byte[] FileImage { get; set; }
        public string CompanyID { get; set; }
    }

}
