/*
 * Returns the PO lines of a delivery item list with their count and a batch reference.
 */
namespace Galvavio.Common.DTO
{
    using System.Collections.Generic;

    public class PODItemListReturnData
    {
        public List<POLineDTO> Lines { get; set; }
        public long NoOfLines { get; set; }
        public string BatchRefrence { get; set; }
    }
}
