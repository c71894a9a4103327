// Stand-in for DevExpress XtraReports' XtraReport (not served here): a plain stand-in, not a
// renderer, with the members WebOrderBLL.cs calls. FromStream keeps the stored layout's report
// name; ExportToPdf writes a minimal valid one-page PDF listing that name and, for each
// item of the DataSource, its public properties as Name=Value pairs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport
    {
        private const double LineWidth = 515;   // points: A4 (595pt) less 40pt margins
        private const double TextSize = 9, TitleSize = 14;
        private const int MaxItemLines = 64;    // one page

        private List<string> _documentLines;

        /// <summary>The report's name, as read by FromStream from the stored layout.</summary>
        internal string LayoutName { get; private set; } = "";

        public object DataSource { get; set; }
        /// <summary>
        /// This property is never read here. In DevExpress it decides whether a print status dialog
        /// is shown while the document is printed or previewed.
        /// </summary>
        public bool ShowPrintStatusDialog { get; set; } = true;
        public ExportOptions ExportOptions { get; } = new ExportOptions();

        /// <summary>
        /// Here loadUserTypes is ignored and no layout is restored: only a name is kept. DevExpress
        /// rebuilds the report's bands and controls from the stored layout.
        /// </summary>
        public static XtraReport FromStream(Stream stream, bool loadUserTypes)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            // Callers hand over the stream just written, positioned at its end: read it whole.
            if (stream.CanSeek) stream.Position = 0;
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            var bytes = buffer.ToArray();
            string text;
            using (var reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, detectEncodingFromByteOrderMarks: true))
                text = reader.ReadToEnd();
            return new XtraReport { LayoutName = ReadName(text) };
        }

        /// <summary>The report's name: the layout's root Name attribute, else the first Name = "..." in it, else its first line.</summary>
        private static string ReadName(string layout)
        {
            if (string.IsNullOrWhiteSpace(layout)) return "";
            try
            {
                var root = XDocument.Parse(layout).Root;
                var name = (string)root?.Attribute("Name") ?? (string)root?.Attribute("DisplayName");
                if (!string.IsNullOrWhiteSpace(name)) return name.Trim();
            }
            catch (Exception)
            {
                // not XML: fall through to the text forms
            }
            var match = Regex.Match(layout, @"\bName\s*=\s*""([^""]+)""");
            if (match.Success) return match.Groups[1].Value.Trim();
            return layout.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
        }

        /// <summary>
        /// This lists at most 64 items on one page, then adds one line counting the rest.
        /// DevExpress instead lays out the whole report over as many pages as it needs.
        /// </summary>
        public void CreateDocument()
        {
            var lines = new List<string>();
            var items = DataSource == null ? new object[0]
                : DataSource is IEnumerable list && !(DataSource is string) ? list.Cast<object>()
                : new[] { DataSource };
            var count = 0;
            foreach (var item in items)
            {
                if (count++ < MaxItemLines) lines.Add(Truncate(Describe(item), TextSize));
            }
            if (count > MaxItemLines) lines.Add("... " + (count - MaxItemLines) + " more item(s)");
            if (count == 0) lines.Add("(no data)");
            _documentLines = lines;
        }

        /// <summary>
        /// The options argument and ExportOptions are ignored here, so image quality and PDF/A
        /// settings do not change the output. DevExpress applies them to the exported PDF.
        /// </summary>
        public void ExportToPdf(Stream stream, PdfExportOptions options)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            if (_documentLines == null) CreateDocument();
            var title = LayoutName.Length > 0 ? LayoutName : "(untitled report)";
            var pdf = MinimalPdf.Write(Truncate(title, TitleSize * 1.1), _documentLines);
            stream.Write(pdf, 0, pdf.Length);
        }

        private static string Describe(object item)
        {
            if (item == null) return "(null)";
            var type = item.GetType();
            if (type.IsPrimitive || item is string || item is decimal || item is DateTime || item is Guid || type.IsEnum) return Format(item);
            var pairs = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Select(p =>
                {
                    object value;
                    try { value = p.GetValue(item); }
                    catch (Exception) { value = "?"; }
                    return p.Name + "=" + Format(value);
                });
            return string.Join("; ", pairs);
        }

        private static string Format(object value)
        {
            switch (value)
            {
                case null: return "";
                case string s: return s;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                case ICollection c: return "[" + c.Count + " item(s)]";
                case IEnumerable _: return "[list]";
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        /// <summary>The line cut (with "...") to fit the page width at that font size.</summary>
        private static string Truncate(string line, double fontSize)
        {
            line = Regex.Replace(line ?? "", @"\s+", " ");
            var fullWidth = LineWidth / fontSize; // in ems
            if (line.Sum(CharWidth) <= fullWidth) return line;
            return CutTo(line, fullWidth - 3 * CharWidth('.')) + "...";
        }

        private static string CutTo(string line, double limit)
        {
            double width = 0;
            var i = 0;
            while (i < line.Length && width + CharWidth(line[i]) <= limit) width += CharWidth(line[i++]);
            return line.Substring(0, i);
        }

        /// <summary>A character's width in ems, roughly and on the wide side of Helvetica's.</summary>
        private static double CharWidth(char c)
        {
            if ("W".IndexOf(c) >= 0) return 0.95;
            if ("MmOQGw@%".IndexOf(c) >= 0) return 0.85;
            if (" .,;:'|!iljftrI[]()/\\-".IndexOf(c) >= 0) return 0.34;
            if (char.IsUpper(c)) return 0.73;
            return 0.57;
        }
    }

    /// <summary>A one-page PDF 1.4 of Helvetica text lines, with a correct cross-reference table.</summary>
    internal static class MinimalPdf
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        public static byte[] Write(string title, IEnumerable<string> lines)
        {
            var content = new StringBuilder();
            content.Append("BT\n/F2 14 Tf\n40 800 Td\n(").Append(Escape(title)).Append(") Tj\n");
            content.Append("/F1 9 Tf\n11 TL\n0 -8 Td\n");
            foreach (var line in lines) content.Append("T* (").Append(Escape(line)).Append(") Tj\n");
            content.Append("ET\n");
            var contentBytes = Latin1.GetBytes(content.ToString());

            var objects = new List<byte[]>
            {
                Latin1.GetBytes("<< /Type /Catalog /Pages 2 0 R >>"),
                Latin1.GetBytes("<< /Type /Pages /Kids [3 0 R] /Count 1 >>"),
                Latin1.GetBytes("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] " +
                                "/Resources << /Font << /F1 4 0 R /F2 5 0 R >> >> /Contents 6 0 R >>"),
                Latin1.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"),
                Latin1.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>"),
                Concat(Latin1.GetBytes("<< /Length " + contentBytes.Length + " >>\nstream\n"), contentBytes, Latin1.GetBytes("endstream")),
                Latin1.GetBytes("<< /Title (" + Escape(title) + ") /Producer (XtraReport stand-in) /CreationDate (D:" +
                                DateTime.UtcNow.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + "Z) >>"),
            };

            var pdf = new MemoryStream();
            void Put(string s) { var b = Latin1.GetBytes(s); pdf.Write(b, 0, b.Length); }
            Put("%PDF-1.4\n");
            pdf.Write(new byte[] { (byte)'%', 0xE2, 0xE3, 0xCF, 0xD3, (byte)'\n' }, 0, 6);
            var offsets = new long[objects.Count];
            for (var i = 0; i < objects.Count; i++)
            {
                offsets[i] = pdf.Position;
                Put((i + 1) + " 0 obj\n");
                pdf.Write(objects[i], 0, objects[i].Length);
                Put("\nendobj\n");
            }
            var xref = pdf.Position;
            Put("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (var offset in offsets) Put(offset.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n");
            Put("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R /Info 7 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return pdf.ToArray();
        }

        /// <summary>A PDF string body: \, ( and ) escaped; Latin-1 letters kept (WinAnsi), anything else "?".</summary>
        private static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (var ch in text ?? "")
            {
                if (ch == '\\' || ch == '(' || ch == ')') sb.Append('\\').Append(ch);
                else if (ch >= 32 && ch <= 126) sb.Append(ch);
                else if (ch >= 160 && ch <= 255) sb.Append('\\').Append(Convert.ToString(ch, 8).PadLeft(3, '0'));
                else if (char.IsWhiteSpace(ch)) sb.Append(' ');
                else sb.Append('?');
            }
            return sb.ToString();
        }

        private static byte[] Concat(params byte[][] parts)
        {
            var all = new byte[parts.Sum(p => p.Length)];
            var at = 0;
            foreach (var p in parts) { Buffer.BlockCopy(p, 0, all, at, p.Length); at += p.Length; }
            return all;
        }
    }
}
