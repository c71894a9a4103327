/*
 * Holds one sales order line shown under a goods received notification, with order, customer and
 * quantity fields. GRNNotificationLineDTO keeps a list of these. SetHeader copies same-named
 * members from a SOPItem into a new instance through a one-map AutoMapper configuration, leaving
 * the called-on instance unchanged.
 */
using AutoMapper;
using Galvavio.Data.Core.DAL;
using System;

namespace Galvavio.Data.Core.ReportEntities
{
    public class GRNNotificationBackOrderLinesDTO
    {
        public long OrderID { get; set; }
        public long OrderItemID { get; set; }
        public int OrderNumber { get; set; }
        public Int16? ItemNumber { get; set; }
        public string JobNumber { get; set; }
        public string AccountRef { get; set; }
        public string Name { get; set; }
        public DateTime? OrderDate { get; set; }
        public Int16? ServiceFlag { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
        public string StockCode { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string UnitOfSale { get; set; }
        public double? QtyOrder { get; set; }
        public double? QtyAllocated { get; set; }
        public double? QtyDelivered { get; set; }
        public double? QtyDespatch { get; set; }
        public double? QtyLastDespatch { get; set; }
        public double? QtyBackOrder { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        public decimal UnitSellingPrice { get; set; }
        public decimal LineTotal { get; set; }
        public string ExtOrderRef { get; set; }
        public string CompanyID { get; set; }
        public string TakenBy { get; set; }

        /// <summary>
        /// OrderID, AccountRef, Name, TakenBy and the other fields are filled only if SOPItem
        /// exposes members AutoMapper can match to them. Otherwise they keep defaults such as 0 or
        /// null and must be set by the caller afterwards.
        /// </summary>
        public GRNNotificationBackOrderLinesDTO SetHeader(SOPItem header)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<SOPItem, GRNNotificationBackOrderLinesDTO>();
            });

            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<GRNNotificationBackOrderLinesDTO>(header);
        }
    }
}
