/*
 * ID and text name pair for a lock type; no behaviour.
 */
namespace Galvavio.Data.Core.DAL
{
	public class BSMLockType
	{
		public int ID { get; set; }
		public string LockType { get; set; }
	}
}
