/*
 * Holds one courier label as plain get/set properties with no logic, so what a caller assigns is
 * what is carried.
 */
using System;

namespace Galvavio.Common.DTO
{
    /// <summary>
    /// A courier label for a sales order, mapped both ways onto BSMCourrierLabel.
    /// </summary>
    public class CourierLabelDTO
    {
        public long ID { get; set; }
        public long SOPOrderID { get; set; }
        public int OrderNumber { get; set; }
        public string BatchReference { get; set; }
        public string AccountRef { get; set; }
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }
        public string CountryCode { get; set; }
        public string ContactName { get; set; }
        public string ContactNumber { get; set; }
        public string ContactEmail { get; set; }
        public string CustomerOrderNumber { get; set; }
        public string ServiceCode { get; set; }
        public int NumberOfParcels { get; set; }
        /// <summary>
        /// Printed and PrintedDate are set independently; nothing here keeps a true Printed paired
        /// with a date.
        /// </summary>
        public bool Printed { get; set; }
        public DateTime? PrintedDate { get; set; }
        /// <summary>
        /// Unlike PrintedDate this is not nullable, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public bool Deleted { get; set; }
    }
}
