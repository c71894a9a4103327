/*
 * Carries one sales order summary line (stock code, description, location and quantity, plus an
 * optional ID) as a data contract, so DataContractSerializer writes the five public properties,
 * not the private fields, under their property names.
 */
using System.Runtime.Serialization;

namespace Galvavio.Data.Core.Entities
{
    [DataContract()]
    public class SalesOrderItemSummary
    {

        /// <summary>
        /// Nullable, so a summary can be built and serialized with no ID; the setter's comparison
        /// treats two nulls as equal and then assigns nothing.
        /// </summary>
        private long? _ID;

        private string _StockCode;

        private string _Description;

        private string _Location;

        /// <summary>
        /// A double, so fractional quantities such as 2.5 pass through unchanged.
        /// </summary>
        private double _Quantity;

        [DataMember()]
        public long? ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Each setter stores the value only when it differs from the current one; for the
                // string properties that comparison is by content, so assigning an equal string
                // keeps the existing instance.
                if ((this._ID != value))
                {
                    this._ID = value;
                }
            }
        }
        
        [DataMember()]
        public string StockCode
        {
            get
            {
                return this._StockCode;
            }
            set
            {
                if ((this._StockCode != value))
                {
                    this._StockCode = value;
                }
            }
        }

        [DataMember()]

        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if ((this._Description != value))
                {
                    this._Description = value;
                }
            }
        }
        
        [DataMember()]

        public string Location
        {
            get
            {
                return this._Location;
            }
            set
            {
                if ((this._Location != value))
                {
                    this._Location = value;
                }
            }
        }

        [DataMember()]
        public double Quantity
        {
            get
            {
                return this._Quantity;
            }
            set
            {
                if ((this._Quantity != value))
                {
                    this._Quantity = value;
                }
            }
        }
    }
}
