/*
 * Data holder linking a finished good code to a stock code with level and quantity.
 */
namespace Galvavio.Data.Core.DAL
{
	public class BillOfMaterials
	{
		public long ID { get; set; }
		public string FinishedGoodCode { get; set; }
		public string StockCode { get; set; }
		public long? AssemblyLevel { get; set; }
		public decimal? Quantity { get; set; }
		public bool Deleted { get; set; }
		public string CompanyID { get; set; }
	}
}
