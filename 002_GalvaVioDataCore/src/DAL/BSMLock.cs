/*
 * Data holder tying a lock type, order number and user ID to a creation time.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
	public class BSMLock
	{
		public long ID { get; set; }
		public int LockTypeID { get; set; }
		public int OrderNumber { get; set; }
		public int UserID { get; set; }
		public DateTime CreatedDate { get; set; }
		public string CompanyID { get; set; }
	}
}
