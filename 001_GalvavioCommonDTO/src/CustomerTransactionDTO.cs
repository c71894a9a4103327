/*
 * Carries one customer transaction record as a flat set of settable properties with no behaviour
 * of its own. Apart from TRAN_NUMBER, every value-type field is nullable, so readers must treat a
 * null date, flag or amount as absent rather than as zero.
 */
using System;

namespace Galvavio.Common.DTO
{
  public class CustomerTransactionDTO
  {
    public long TRAN_NUMBER { get; set; }
    public string TYPE { get; set; }
    public DateTime? DATE { get; set; }
    public string ACCOUNT_REF { get; set; }
    public string SALES_PURCHASE_REF { get; set; }
    public string BANK_CODE { get; set; }
    public string INV_REF { get; set; }
    public string USER_NAME { get; set; }
    public string DETAILS { get; set; }
    public DateTime? DUE_DATE { get; set; }
    public short? DISPUTED { get; set; }
    /// <summary>
    /// The amounts are double rather than decimal, so sums of them can pick up binary rounding
    /// error.
    /// </summary>
    public double? NET_AMOUNT { get; set; }
    public double? TAX_AMOUNT { get; set; }
    public double? GROSS_AMOUNT { get; set; }
    public double? BANK_AMOUNT { get; set; }
    public double? AMOUNT_PAID { get; set; }
    public short? CURRENCY { get; set; }
    public short? CURRENCY_TYPE { get; set; }
    public double? FOREIGN_RATE { get; set; }
    public string BANK_FLAG { get; set; }
    public int? HEADER_NUMBER { get; set; }
    public DateTime? DATE_ENTERED { get; set; }
    public DateTime? RECORD_MODIFY_DATE { get; set; }
  }
}
