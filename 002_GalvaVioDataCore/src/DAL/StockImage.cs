/*
 * Carries one stock item's image as raw bytes, together with its file name and last-modified time,
 * keyed by StockID and company.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class StockImage
    {
        public long StockID { get; set; }
        public string FileName { get; set; }
        public Byte[] FileImage { get; set; }
        public DateTime FileLastModifiedDate { get; set; }
        public string CompanyID { get; set; }
    }
}
