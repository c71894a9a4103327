using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMBackOrdersVw class.
    /// <summary>
    /// Entity DAL for BSMBackOrdersVw.
    /// </summary>
    public class BSMBackOrdersVw
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set OrderNumber.
        /// </summary>
        public int OrderNumber { get; set; }

        /// <summary>
        /// Get/set AccountRef.
        /// </summary>
        public string AccountRef { get; set; }

        /// <summary>
        /// Get/set OrderDate.
        /// </summary>
        public Nullable<DateTime> OrderDate { get; set; }

        /// <summary>
        /// Get/set AllocatedStatusCode.
        /// </summary>
        public Nullable<short> AllocatedStatusCode { get; set; }

        /// <summary>
        /// Get/set AllocatedStatus.
        /// </summary>
        public string AllocatedStatus { get; set; }

        /// <summary>
        /// Get/set NoOfLines.
        /// </summary>
        public int NoOfLines { get; set; }

        /// <summary>
        /// Get/set LinesNotFullyAllocated.
        /// </summary>
        public Nullable<int> LinesNotFullyAllocated { get; set; }

        /// <summary>
        /// Get/set DeliveryName.
        /// </summary>
        public string DeliveryName { get; set; }

        /// <summary>
        /// Get/set DeliveryAddress1.
        /// </summary>
        public string DeliveryAddress1 { get; set; }

        /// <summary>
        /// Get/set DeliveryAddress2.
        /// </summary>
        public string DeliveryAddress2 { get; set; }

        /// <summary>
        /// Get/set DeliveryAddress3.
        /// </summary>
        public string DeliveryAddress3 { get; set; }

        /// <summary>
        /// Get/set DeliveryAddress4.
        /// </summary>
        public string DeliveryAddress4 { get; set; }

        /// <summary>
        /// Get/set DeliveryAddress5.
        /// </summary>
        public string DeliveryAddress5 { get; set; }

        /// <summary>
        /// Get/set VatRegNumber.
        /// </summary>
        public string VatRegNumber { get; set; }

        /// <summary>
        /// Get/set InvoiceNumber.
        /// </summary>
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Get/set InvoiceNumberNumeric.
        /// </summary>
        public Nullable<int> InvoiceNumberNumeric { get; set; }

        /// <summary>
        /// Get/set ContactName.
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// Get/set TakenBy.
        /// </summary>
        public string TakenBy { get; set; }

        /// <summary>
        /// Get/set CustomerOrderNumber.
        /// </summary>
        public string CustomerOrderNumber { get; set; }

        /// <summary>
        /// Get/set CustomerTelephone.
        /// </summary>
        public string CustomerTelephone { get; set; }

        /// <summary>
        /// Get/set Notes1.
        /// </summary>
        public string Notes1 { get; set; }

        /// <summary>
        /// Get/set Notes2.
        /// </summary>
        public string Notes2 { get; set; }

        /// <summary>
        /// Get/set Notes3.
        /// </summary>
        public string Notes3 { get; set; }

        /// <summary>
        /// Get/set CustomerDiscountRate.
        /// </summary>
        public Nullable<double> CustomerDiscountRate { get; set; }

        /// <summary>
        /// Get/set ItemsNet.
        /// </summary>
        public Nullable<double> ItemsNet { get; set; }

        /// <summary>
        /// Get/set ItemsTax.
        /// </summary>
        public Nullable<double> ItemsTax { get; set; }

        /// <summary>
        /// Get/set ItemsGross.
        /// </summary>
        public Nullable<double> ItemsGross { get; set; }

        /// <summary>
        /// Get/set InvoiceNet.
        /// </summary>
        public Nullable<double> InvoiceNet { get; set; }

        /// <summary>
        /// Get/set InvoiceTax.
        /// </summary>
        public Nullable<double> InvoiceTax { get; set; }

        /// <summary>
        /// Get/set InvoiceGross.
        /// </summary>
        public Nullable<double> InvoiceGross { get; set; }

        /// <summary>
        /// Get/set Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Get/set Address1.
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>
        /// Get/set Address2.
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// Get/set Address3.
        /// </summary>
        public string Address3 { get; set; }

        /// <summary>
        /// Get/set Address4.
        /// </summary>
        public string Address4 { get; set; }

        /// <summary>
        /// Get/set Address5.
        /// </summary>
        public string Address5 { get; set; }

        /// <summary>
        /// Get/set Tracked.
        /// </summary>
        public Nullable<bool> Tracked { get; set; }

        /// <summary>
        /// Get/set RequiresAttention.
        /// </summary>
        public Nullable<bool> RequiresAttention { get; set; }

        /// <summary>
        /// Get/set Analysis1.
        /// </summary>
        public string Analysis1 { get; set; }

        /// <summary>
        /// Get/set Analysis2.
        /// </summary>
        public string Analysis2 { get; set; }

        /// <summary>
        /// Get/set Analysis3.
        /// </summary>
        public string Analysis3 { get; set; }

        /// <summary>
        /// Get/set OrderCreated.
        /// </summary>
        public Nullable<DateTime> OrderCreated { get; set; }

        /// <summary>
        /// Get/set OrderModified.
        /// </summary>
        public Nullable<DateTime> OrderModified { get; set; }

        /// <summary>
        /// Get/set AlteredMinutes.
        /// </summary>
        public Nullable<int> AlteredMinutes { get; set; }

        /// <summary>
        /// Get/set LastAltered.
        /// </summary>
        public Nullable<int> LastAltered { get; set; }

        #endregion Entity Properties
    } // End of class BSMBackOrdersVw.
    #endregion BSMBackOrdersVw class.
} // End of namespace Galvavio.Data.Core.DAL
