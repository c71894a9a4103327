using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMOpenPickableSalesOrdersVw class.
    /// <summary>
    /// Entity DAL for BSMOpenPickableSalesOrdersVw.
    /// </summary>
    public class BSMOpenPickableSalesOrdersVw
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
        /// Get/set DespatchStatusCode.
        /// </summary>
        public Nullable<short> DespatchStatusCode { get; set; }

        /// <summary>
        /// Get/set DeliveryName.
        /// </summary>
        public string DeliveryName { get; set; }

        /// <summary>
        /// Get/set DeliveryAddress1.
        /// </summary>
        public string DeliveryAddress1 { get; set; }

        /// <summary>
        /// Get/set NoOfLines.
        /// </summary>
        public Nullable<int> NoOfLines { get; set; }

        /// <summary>
        /// Get/set NoOfLinesForPick.
        /// </summary>
        public Nullable<int> NoOfLinesForPick { get; set; }

        /// <summary>
        /// Get/set TakenBy.
        /// </summary>
        public string TakenBy { get; set; }

        /// <summary>
        /// Get/set Name.
        /// </summary>
        public string Name { get; set; }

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

        #endregion Entity Properties
    } // End of class BSMOpenPickableSalesOrdersVw.
    #endregion BSMOpenPickableSalesOrdersVw class.
} // End of namespace Galvavio.Data.Core.DAL
