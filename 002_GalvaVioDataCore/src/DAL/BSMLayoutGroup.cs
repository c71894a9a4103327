/*
 * Plain data holder for a named layout group with default, mobile and deleted flags.
 */
namespace Galvavio.Data.Core.DAL
{
	public class BSMLayoutGroup
	{
		public long ID { get; set; }
		public string Name { get; set; }
		public bool IsDefaultLayout { get; set; }
		public bool Deleted { get; set; }
		public bool MobileLayout { get; set; }
		public string CompanyID { get; set; }
	}
}
