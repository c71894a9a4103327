/*
 * Pairs a document number with its PDF held as a string.
 */
namespace Galvavio.Common.DTO
{
	public class WebInvoiceDocumentDTO
	{
		public string DocumentNumber { get; set; }
		public string PDF { get; set; }
	}
}
