/*
 * Describes a user account: name, PIN, enabled flag, layout group and email, plus a set of bool
 * flags named after features such as issue, receipt, despatch, stock take and pricing.
 */
namespace Galvavio.Common.DTO
{
    public class UserDTO
    {
        public long ID { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// PIN is a string, so leading zeros are kept as entered.
        /// </summary>
        public string PIN { get; set; }
        public bool Enabled { get; set; }
        public bool Issue { get; set; }
        public bool Receipt { get; set; }
        public bool Despatch { get; set; }
        public bool PurchaseOrder { get; set; }
        public bool Delivery { get; set; }
        public bool StockTake { get; set; }
        public bool AdminUser { get; set; }
        public bool SalesOrder { get; set; }
        public bool PriceAdjust { get; set; }
        public bool CreateInvoice { get; set; }
        public bool CreateCreditNote { get; set; }
        public bool StockIn { get; set; }
        public bool StockOut { get; set; }
        public bool Timesheet { get; set; }
        /// <summary>
        /// LayoutGroupID is non-nullable and reads as zero when not set.
        /// </summary>
        public long LayoutGroupID { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// EmailGRN and EmailGDN are flags separate from the Email address, and both are false on a
        /// new instance.
        /// </summary>
        public bool EmailGRN { get; set; }
        public bool EmailGDN { get; set; }
        public bool HidePricing { get; set; }
        public bool ViewBackOrders { get; set; }
        public bool SalesRep { get; set; }
        public bool SalesRepEditPrice { get; set; }
    }
}
