/*
 * Holds one delivery address, tied to its customer by AccountRef text rather than a numeric key,
 * with created and modified times and a Deleted flag.
 */
using System;

namespace Galvavio.Common.DTO
{
    /// <summary>
    /// A delivery address of a customer account.
    /// </summary>
    public class CustomerDeliveryAddressDTO
    {
        public long ID { get; set; }
        public string AccountRef { get; set; }
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// Defaults to false when unset.
        /// </summary>
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
    }
}
