/*
 * Holds one back order header for reporting: order and delivery details, notes, analysis fields,
 * money totals and a BackOrderItems list of lines. SetHeader fills it from a BSMBackOrdersVw row
 * by matching property names through AutoMapper. It returns a new BackOrderDTO and neither reads
 * nor changes the instance it is called on, so callers must keep the returned object.
 */
using AutoMapper;
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;

namespace Galvavio.Data.Core.ReportEntities
{
    public class BackOrderDTO
    {
        public long ID { get; set; }
        public int OrderNumber { get; set; }
        public string AccountRef { get; set; }
        public DateTime? OrderDate { get; set; }
        public Int16? AllocatedStatusCode { get; set; }
        public string AllocatedStatus { get; set; }
        public int NoOfLines { get; set; }
        public int? LinesNotFullyAllocated { get; set; }
        public string DeliveryName { get; set; }
        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string DeliveryAddress3 { get; set; }
        public string DeliveryAddress4 { get; set; }
        public string DeliveryAddress5 { get; set; }
        public string VatRegNumber { get; set; }
        public string InvoiceNumber { get; set; }
        public int? InvoiceNumberNumeric { get; set; }
        public string ContactName { get; set; }
        public string TakenBy { get; set; }
        public string CustomerOrderNumber { get; set; }
        public string CustomerTelephone { get; set; }
        public string Notes1 { get; set; }
        public string Notes2 { get; set; }
        public string Notes3 { get; set; }
        public double? CustomerDiscountRate { get; set; }
        public double? ItemsNet { get; set; }
        public double? ItemsTax { get; set; }
        public double? ItemsGross { get; set; }
        public double? InvoiceNet { get; set; }
        public double? InvoiceTax { get; set; }
        public double? InvoiceGross { get; set; }

        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }
        public bool? Tracked { get; set; }
        public bool? RequiresAttention { get; set; }
        public string Analysis1 { get; set; }
        public string Analysis2 { get; set; }
        public string Analysis3 { get; set; }
        public DateTime? OrderCreated { get; set; }
        public DateTime? OrderModified { get; set; }
        public int? AlteredMinutes { get; set; }
        public int? LastAltered { get; set; }
        public List<BackOrderItemDTO> BackOrderItems { get; set; }
        /// <summary>
        /// The MapperConfiguration is built and compiled anew on every call, so mapping many rows
        /// repeats that setup each time. For example, a view member named OrderNumber lands in
        /// OrderNumber. A view member with no same-named property here is dropped, and a property
        /// here with no source member keeps its default value.
        /// </summary>
        public BackOrderDTO SetHeader(BSMBackOrdersVw header)
        {
            // Only BSMBackOrdersVw to BackOrderDTO is registered here, so this mapper cannot map
            // any other type pair.
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMBackOrdersVw, BackOrderDTO>();
            });

            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<BackOrderDTO>(header);
        }
    }
}
