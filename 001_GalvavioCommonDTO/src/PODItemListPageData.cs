/*
 * Carries the data for a purchase-order delivery item list page: the PO lines, the batch and
 * delivery references, the delivery date and a line count.
 */
namespace Galvavio.Common.DTO
{
    using System.Collections.Generic;
    using System;

    public class PODItemListPageData
    {
        public List<POLineDTO> Lines { get; set; }
        public string BatchReference { get; set; }
        public long PurchaseOrderId { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string DeliveryReference { get; set; }
        public long NoOfLines { get; set; }
    }
}
