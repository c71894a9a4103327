/*
 * Links a despatch ID to an int order number and a despatch date.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class WebOrderDespatcheNoteDTO
    {
        public long DespatchID { get; set; }
        public int OrderNumber { get; set; }
        public DateTime DespatchDate { get; set; }
    }
}
