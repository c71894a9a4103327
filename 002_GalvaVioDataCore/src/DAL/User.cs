/*
 * Describes a user with a PIN string, an enabled flag and one bool for each operation they may
 * perform. Each bool defaults to false, so a new instance grants nothing until its flags are set.
 */
namespace Galvavio.Data.Core.DAL
{
    public class User
    {
        public long ID { get; set; }
        public string UserName { get; set; }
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
        /// LayoutGroupID is a non-nullable long, so a user whose group is never set has group 0;
        /// the fields after it hold an email address and the per-document mail choices.
        /// </summary>
        public long LayoutGroupID { get; set; }
        public string Email { get; set; }
        public bool EmailGRN { get; set; }
        public bool EmailGDN { get; set; }
        public bool HidePricing { get; set; }
        public bool ViewBackOrders { get; set; }
        public bool SalesRep { get; set; }
        public bool SalesRepEditPrice { get; set; }
    }
}
