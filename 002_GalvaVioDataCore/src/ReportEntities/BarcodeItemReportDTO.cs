namespace Galvavio.Data.Core.ReportEntities
{
    /// <summary>
    /// Holds a barcode, description and title for one report item.
    /// </summary>
    public class BarcodeItemReportDTO
    {
        public string Barcode { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
       
    }
}
