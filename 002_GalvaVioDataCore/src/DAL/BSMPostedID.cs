/*
 * Pairs a transaction ID with a company ID; holds no logic.
 */
namespace Galvavio.Data.Core.DAL
{
    public class BSMPostedID
    {
        public long BSMTransactionID { get; set; }
        public string CompanyID { get; set; }
    }
}
