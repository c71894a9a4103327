/*
 * Maps a category number to its name for each company, with a soft-delete flag kept as a plain
 * bool.
 */
namespace Galvavio.Data.Core.DAL
{
    public class StockCategory
    {         
        public long ID { get; set; }
        public short Number { get; set; }
        public string Name { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
    }
}
