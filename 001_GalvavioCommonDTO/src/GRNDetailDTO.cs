/*
 * Holds one goods-received line keyed by ID, tying a GRN number and item number back to an order
 * number and order item, with the quantities received and on order. Most columns are Nullable, so
 * any of them may be unset.
 */
namespace Galvavio.Common.DTO
{
  using System;
  
  public class GRNDetailDTO
  {
    public long ID { get; set; }
    public Nullable<int> GRN_NUMBER { get; set; }
    public Nullable<int> ITEM_NUMBER { get; set; }
    public Nullable<int> ORDER_NUMBER { get; set; }
    public Nullable<short> ORDER_ITEM { get; set; }
    public string ACCOUNT_REF { get; set; }
    public string SUPPLIER_GRN_NUMBER { get; set; }
    public string STOCK_CODE { get; set; }
    public string DESCRIPTION { get; set; }
    public Nullable<System.DateTime> DATE { get; set; }
    public Nullable<double> QTY_RECEIVED { get; set; }
    public Nullable<double> QTY_ON_ORDER { get; set; }
    public Nullable<System.DateTime> RECORD_CREATE_DATE { get; set; }
    public Nullable<System.DateTime> RECORD_MODIFY_DATE { get; set; }
    /// <summary>
    /// RECORD_DELETED is a nullable short flag, not a bool.
    /// </summary>
    public Nullable<short> RECORD_DELETED { get; set; }
    public string CompanyID { get; set; }
    /// <summary>
    /// GRNPrinted is a plain bool, so it is false when never set.
    /// </summary>
    public bool GRNPrinted { get; set; }
  }
}
