/*
 * Pairs a despatch ID with its delivery docket PDF held as a string.
 */
namespace Galvavio.Common.DTO
{
    public class WebDespatchNoteDTO
    {
        public long DespatchID { get; set; }
        public string DeliveryDocketPDF { get; set; }
    }
}
