/*
 * Gathers what a sales order entry needs in one object: customer, delivery address, transaction
 * type, transaction and delivery dates, and a reference.
 */
using System;
using Galvavio.Common.Constants;
using Galvavio.Common.Protocol;

namespace Galvavio.Common.DTO {
    public class SODataDTO {
        public CustomerDTO Customer { get; set; }
        public CustomerDeliveryAddressDTO DeliveryAddress { get; set; }
        public BS50TransactionTypes TranType { get; set; }
        public DateTime TranDate { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string Reference { get; set; }
    }
}
