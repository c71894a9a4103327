/*
 * Holds a web order header: number, order and requested dates, account, delivery name and five
 * address lines, contact, taker, customer order number and three notes, plus its lines.
 */
using System.Collections.Generic;

namespace Galvavio.Common.DTO
{
    using System;
    using System.Collections.Generic;

    public class WebOrderDTO
    {
        public long ID { get; set; }
        /// <summary>
        /// OrderNumber is a string here, while WebOrderDespatcheNoteDTO and WebSOLineDTO use an
        /// int.
        /// </summary>
        public string OrderNumber { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime RequestedDate { get; set; }
        public string AccountRef { get; set; }
        public string DeliveryName { get; set; }
        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string DeliveryAddress3 { get; set; }
        public string DeliveryAddress4 { get; set; }
        public string DeliveryAddress5 { get; set; }
        public string ContactName { get; set; }
        public string TakenBy { get; set; }
        public string CustomerOrderNumber { get; set; }
        public string Notes1 { get; set; }
        public string Notes2 { get; set; }
        public string Notes3 { get; set; }

        /// <summary>
        /// Lines is not initialised, so it stays null until assigned and must be checked before
        /// iterating.
        /// </summary>
        public List<WebOrderLineDTO> Lines { get; set; }
    }

}
