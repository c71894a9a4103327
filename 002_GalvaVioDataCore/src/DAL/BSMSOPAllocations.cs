using System;

namespace Galvavio.Data.Core.DAL
{
    #region BSMSOPAllocations class.
    /// <summary>
    /// Entity DAL for BSMSOPAllocations.
    /// </summary>
    public class BSMSOPAllocations
    {
        #region Entity Properties

        /// <summary>
        /// Get/set ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Get/set Reference.
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// Get/set StockCode.
        /// </summary>
        public string StockCode { get; set; }

        /// <summary>
        /// Get/set Allocated.
        /// </summary>
        public Nullable<double> Allocated { get; set; }

        #endregion Entity Properties
    } // End of class BSMSOPAllocations.
    #endregion BSMSOPAllocations class.
} // End of namespace Galvavio.Data.Core.DAL
