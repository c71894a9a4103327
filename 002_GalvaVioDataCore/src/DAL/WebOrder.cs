using System;

namespace Galvavio.Data.Core.DAL
{
    #region WebOrder class.
    /// <summary>
    /// Entity DAL for WebOrder.
    /// </summary>
    public class WebOrder
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set OrderNumber.
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Get/set OrderDate.
        /// </summary>
        public DateTime OrderDate { get; set; }

        /// <summary>
        /// Get/set RequestedDate.
        /// </summary>
        public DateTime RequestedDate { get; set; }

        /// <summary>
        /// Get/set AccountRef.
        /// </summary>
        public string AccountRef { get; set; }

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
        /// Get/set OrderStatusID.
        /// </summary>
        public short OrderStatusID { get; set; }

        /// <summary>
        /// Get/set Created.
        /// </summary>
        public DateTime Created { get; set; }

        #endregion Entity Properties
    } // End of class WebOrder.
    #endregion WebOrder class.
} // End of namespace Galvavio.Data.Core.DAL
