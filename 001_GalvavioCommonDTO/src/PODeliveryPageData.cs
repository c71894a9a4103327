/*
 * Carries a purchase order together with the delivery date, project, cost code and delivery
 * reference a delivery page works with.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class PODeliveryPageData
    {
        public PurchaseOrderDTO PurchaseOrder { get; set; }
        public DateTime DeliveryDate { get; set; }
        public ProjectDTO Project { get; set; }
        public ProjectCostCodeDTO CostCode { get; set; }
        public string DeliveryReference { get; set; }
    }
}
