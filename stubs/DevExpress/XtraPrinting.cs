// Stand-in for DevExpress XtraPrinting (part of DevExpress XtraReports, not served here): the PDF
// export options WebOrderBLL.cs sets. The stand-in's exporter writes plain text and keeps these
// settings only so the callers run; they do not change its output.
namespace DevExpress.XtraPrinting
{
    public enum PdfJpegImageQuality
    {
        Lowest,
        Low,
        Medium,
        High,
        Highest,
    }

    public enum PdfACompatibility
    {
        None,
        PdfA1b,
        PdfA2b,
        PdfA3a,
        PdfA3b,
    }

    public class PdfExportOptions
    {
        public bool ConvertImagesToJpeg { get; set; }
        public PdfJpegImageQuality ImageQuality { get; set; } = PdfJpegImageQuality.High;
        public PdfACompatibility PdfACompatibility { get; set; } = PdfACompatibility.None;
    }

    public class ExportOptions
    {
        public PdfExportOptions Pdf { get; } = new PdfExportOptions();
    }
}
