/*
 * Summarises one sales order for a pick list: number, account, date, status, first delivery line,
 * line count and who took the order.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class SOPickDTO
    {
        public long ID { get; set; }
        public int OrderNumber { get; set; }
        public string AccountRef { get; set; }
        public Nullable<System.DateTime> OrderDate { get; set; }
        public Nullable<short> DespatchStatusCode { get; set; }
        public string DeliveryName { get; set; }
        public string DeliveryAddress1 { get; set; }
        public Nullable<int> NoOfLines { get; set; }
        public string TakenBy { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// OrderModified is non-nullable here, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime OrderModified { get; set; }
    }
}
