/*
 * Pairs a transaction type ID with its description text.
 */
namespace Galvavio.Data.Core.DAL
{
    public class TranType
    {         
        public long ID { get; set; }
        public string Description { get; set; }
    }
}
