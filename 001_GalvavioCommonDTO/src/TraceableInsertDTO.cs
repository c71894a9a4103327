/*
 * Groups a list of traceable transaction items with the single pick ID they belong to.
 */
namespace Galvavio.Common.DTO
{
    using System.Collections.Generic;

    public class TraceableInsertDTO
    {
        public List<TraceableTransactionItemDTO> TraceableItems { get; set; }
        public long PickID { get; set; }
    }
}
