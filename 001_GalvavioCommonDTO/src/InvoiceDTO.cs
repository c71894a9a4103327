/*
 * Carries an invoice header: IDs, customer and currency references, order and GDN numbers, dates,
 * totals, and printed and posted flags, with its item lines in InvoiceItems. The amounts are
 * nullable decimals, so a null total means not supplied rather than zero.
 */
using System;
using System.Collections.Generic;

namespace Galvavio.Common.DTO
{
  public class InvoiceDTO
  {
    public long ID { get; set; }
    public long? OrderType { get; set; }
    public string InvoiceType { get; set; }
    public long? CustomerID { get; set; }
    public long? CurrencyID { get; set; }
    public string Currency { get; set; }
    public string InvoiceNumber { get; set; }
    public string OrderNumber { get; set; }
    public string GDNNumber { get; set; }
    public string InvoiceCredit { get; set; }
    public string AccountRef { get; set; }
    public DateTime? InvoiceDate { get; set; }
    public decimal? NetAmount { get; set; }
    public decimal? TaxAmount { get; set; }
    public decimal? GrossAmount { get; set; }
    public string TakenBy { get; set; }
    public bool? Printed { get; set; }
    public bool? Posted { get; set; }
    public DateTime? CreatedDate { get; set; }
    public DateTime? ModifiedDate { get; set; }

    /// <summary>
    /// This stays null unless a caller assigns it, since nothing here initialises the list.
    /// </summary>
    public List<InvoiceItemDTO> InvoiceItems { get; set; }
  }
}
