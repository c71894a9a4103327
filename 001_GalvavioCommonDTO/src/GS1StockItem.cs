/*
 * Wraps one scanned barcode with its parsed GS1 elements and the matched stock item, and works out
 * the lot number, serial number and expiry date from those elements each time they are read.
 * IsGS1Barcode reports whether parsing produced real GS1 data. The other derived properties each
 * look up the first element with a matching code and return an empty string or null when none
 * matches. The elements found are disposed by using, but GS1Data.Dispose only suppresses
 * finalization, so they stay intact in GS1Details.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Galvavio.Common.DTO
{
  public class GS1StockItem
  {
    public bool StockItemFoundFromGS1 { get; set; }
    public string ScannedBarcode { get; set; }
    public string GTIN { get; set; }
    public StockItemDTO StockItem { get; set; }
    public List<GS1Data> GS1Details { get; set; }
    public bool AbortScan { get; set; }
    public bool IsGS1Barcode																			
    {																			
      get
      {
        if (GS1Details == null || GS1Details.Count() == 0)
        {
          return false;
        }

        // A leading entry with code XX and description NON-GS1 Barcode marks a non-GS1 scan, so
        // the list counts as having no GS1 data even though it is not empty.
        if (GS1Details.Count() >= 1 && GS1Details.First().Code == "XX" && GS1Details.First().Description == "NON-GS1 Barcode")
        {
          return false;
        }

        return true;
      }
    }

    public string LotNumber
    {
      get
      {
        // GS1 application identifier 10 carries the batch or lot number.
        using (var itemDetail = GS1Details.FirstOrDefault(x => x.Code == "10" ))
        {
          if (itemDetail != null)
          {
            return this.RemoveControlCharacters(itemDetail.Value);
          }
        }
        return string.Empty;
      }
    }

    public string SerialNumber
    {
      get
      {
        // Identifier 21 carries the serial number.
        using (var itemDetail = GS1Details.FirstOrDefault(x => x.Code == "21"))
        {
          if (itemDetail != null)
          {
            return this.RemoveControlCharacters(itemDetail.Value);
          }
        }
        return string.Empty;
      }
    }

    public DateTime? ExpiryDate
    {
      get
      {
        // Identifier 17 carries the expiry date as YYMMDD.
        using (var itemDetail = GS1Details.FirstOrDefault(x => x.Code == "17"))
        {
          if (itemDetail != null)
          {
            DateTime date;
            var info = new CultureInfo(CultureInfo.InvariantCulture.Name);
            var calendar = new GregorianCalendar();
            // Maps two-digit years into 2000 to 2099, so 25 parses as 2025.
            calendar.TwoDigitYearMax = 2099;
            info.DateTimeFormat.Calendar = calendar;
            // A day of 00 means the last day of the month. For example, 250200 splits into year 25
            // and month 02, DaysInMonth(25, 2) gives 28, and 250228 then parses as 28 February
            // 2025.
            if (itemDetail.Value.Substring(itemDetail.Value.Length - 2) == "00")
            {
              var yearPart = itemDetail.Value.Substring(0, 2);
              var monthPart = itemDetail.Value.Substring(2, 2);
              var daysInMonth = DateTime.DaysInMonth(Convert.ToInt32(yearPart), Convert.ToInt32(monthPart)).ToString();
              date = DateTime.ParseExact(yearPart + monthPart + daysInMonth, "yyMMdd", info);
            }
            else
            {
              date = DateTime.ParseExact(itemDetail.Value, "yyMMdd", info);
            }
            return date;
          }
        }
        return null;
      }
    }

    private string RemoveControlCharacters(string s)
    {
      // Strips control characters such as a group separator left at the end of a variable-length
      // field.
      return new string(s.Where(c => !char.IsControl(c)).ToArray());
    }
  }
}
