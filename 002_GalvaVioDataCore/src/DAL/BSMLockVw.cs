/*
 * Like BSMLock but with UserName and LockType text in place of UserID and CompanyID.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
	public class BSMLockVw
	{
		public long ID { get; set; }
		public int LockTypeID { get; set; }
		public int OrderNumber { get; set; }
		public string UserName { get; set; }
		public string LockType { get; set; }
		public DateTime CreatedDate { get; set; }
	}
}
