/*
 * Pairs a write-off category ID with its name.
 */
namespace Galvavio.Common.DTO
{
    public class WriteOffReasonDTO
    {
        public long WriteOffCategoryID { get; set; }

        public string Name { get; set; }
    }
}
