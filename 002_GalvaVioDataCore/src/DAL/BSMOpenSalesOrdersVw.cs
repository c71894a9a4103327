/*
 * Data holder for an order summary row: number, customer, delivery line, line count, analysis
 * fields, created and modified times, and courier name. Only ID and OrderNumber are non-nullable;
 * every other value-type member is nullable.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
	public class BSMOpenSalesOrdersVw
	{
		public long ID { get; set; }
		public int OrderNumber { get; set; }
		public string AccountRef { get; set; }
		public DateTime? OrderDate { get; set; }
		public short? DespatchStatusCode { get; set; }
		public string DeliveryName { get; set; }
		public string DeliveryAddress1 { get; set; }
		public int? NoOfLines { get; set; }
		public string TakenBy { get; set; }
		public string Name { get; set; }
		public string Analysis1 { get; set; }
		public string Analysis2 { get; set; }
		public string Analysis3 { get; set; }
		public DateTime? OrderCreated { get; set; }
		public DateTime? OrderModified { get; set; }
		public int? AlteredMinutes { get; set; }
		public int? LastAltered { get; set; }
		public string CourierName { get; set; }
	}
}
