/*
 * Order summary row: IDs, number, reference, date, supplier and item count; ProjectID is nullable.
 */
namespace Galvavio.Data.Core.DAL
{
	public class BSMOutstandingPOsVw
	{
		public long POPOrderID { get; set; }
		public long? ProjectID { get; set; }
		public int OrderNumber { get; set; }
		public string Reference { get; set; }
		public System.DateTime? OrderDate { get; set; }
		public long SupplierID { get; set; }
		public string AccountRef { get; set; }
		public string SupplierName { get; set; }
		public int? NoOfItems { get; set; }
	}
}
