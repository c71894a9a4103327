/*
 * Holds a picked quantity for one order document together with its customer details, and
 * normalises the document number when it is assigned.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class SOPickQuantityDTO
    {
        private string _documentNumber;
        public long SOPOrderReturnID { get; set; }
        public string DocumentNumber
        {
            get
            {
                return _documentNumber;
            }
            set
            {
                // Leading zeros are stripped, so "000123" becomes "123" and "000" becomes an empty
                // string; assigning null throws NullReferenceException.
                this._documentNumber = value.TrimStart(new char[] { '0' });
            }
        }
        public string CustomerAccount { get; set; }
        public string CustomerName { get; set; }
        public string CustomerAccountShortName { get; set; }
        public decimal AllocatedQty { get; set; }
        public decimal RequestedQty { get; set; }
        public decimal PickQty { get; set; }
    }
}
