/*
 * Holds one back-order line for reporting: item, quantity, date and price fields. SetHeader copies
 * same-named members from a SOPItem into a new BackOrderItemDTO through a one-map AutoMapper
 * configuration. The instance it is called on is left untouched, and the new object is what the
 * caller gets.
 */
using AutoMapper;
using Galvavio.Data.Core.DAL;
using System;

namespace Galvavio.Data.Core.ReportEntities
{
    public class BackOrderItemDTO
    {
        public long ID { get; set; }

        public int OrderNumber { get; set; }
        public Int16? ItemNumber { get; set; }
        public string JobNumber { get; set; }
        public Int16? ServiceFlag { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
        public string StockCode { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string UnitOfSale { get; set; }
        public double? QtyBackOrder { get; set; }
        public double? QtyOnOrder { get; set; }
        public double? QtyOrder { get; set; }
        public double? QtyAllocated { get; set; }
        public double? QtyDelivered { get; set; }
        public double? QtyDespatch { get; set; }
        public double? QtyLastDespatch { get; set; }
        public double? FreeStock { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        public decimal UnitSellingPrice { get; set; }
        public decimal LineTotal { get; set; }
        public string ExtOrderRef { get; set; }
        public string CompanyID { get; set; }
        
        
        /// <summary>
        /// Any member with no counterpart on SOPItem stays at its default, for example 0 for
        /// LineTotal or null for FreeStock. Each call compiles a fresh configuration.
        /// </summary>
        public BackOrderItemDTO SetHeader(SOPItem header)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<SOPItem, BackOrderItemDTO>();
            });

            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<BackOrderItemDTO>(header);
        }
    }
}
