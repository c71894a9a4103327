/*
 * Holds one Nominal row; DeleteRecord is a non-nullable bool, so a new instance reads false.
 */
namespace Galvavio.Data.Core.DAL
{
    public partial class Nominal
    {
        public long ID { get; set; }
        public string AccountRef { get; set; }
        public string Name { get; set; }
        public bool DeleteRecord { get; set; }
        public string CompanyID { get; set; }
    }

}
