namespace Galvavio.Common.DTO
{
    /// <summary>
    /// One goods received note with its supplier. The SQL in POPOrderBLL fills ORDER_NUMBER,
    /// GRN_NUMBER, ACCOUNT_REF, SUPPLIER_GRN_NUMBER, DATE and CompanyID of the base class and the
    /// supplier fields here; the other line fields of GRNDetailDTO stay unset.
    /// </summary>
    public class GRNSummaryDTO : GRNDetailDTO
    {
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
    }
}
