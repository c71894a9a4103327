/*
 * Lists one component stock code used in a finished good code, with an optional quantity and
 * assembly level, per company.
 */
namespace Galvavio.Data.Core.DAL
{
    public class zBillOfMaterials
    {
        public long ID { get; set; }
        public string FinishedGoodCode { get; set; }
        public string StockCode { get; set; }
        public long? AssemblyLevel { get; set; }
        public decimal? Quantity { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }


    }
}
