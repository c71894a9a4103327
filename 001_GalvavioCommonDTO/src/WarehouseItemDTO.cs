/*
 * Holds stock levels and settings for one item in one warehouse: reorder, minimum and maximum
 * levels, confirmed and unconfirmed stock, allocated, reserved and on-order quantities, holding
 * value and last sale and count dates.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class WarehouseItemDTO
    {
        public long WarehouseItemID { get; set; }
        public long WarehouseID { get; set; }
        public long ItemID { get; set; }
        public decimal ReorderLevel { get; set; }
        public decimal MinimumLevel { get; set; }
        public decimal MaximumLevel { get; set; }
        public DateTime? DateOfLastSale { get; set; }
        /// <summary>
        /// These stock quantities are non-nullable decimals and read as zero when not set.
        /// </summary>
        public decimal ConfirmedQtyInStock { get; set; }
        public decimal UnconfirmedQtyInStock { get; set; }
        public decimal QuantityAllocatedSOP { get; set; }
        public decimal QuantityAllocatedStock { get; set; }
        public decimal QuantityOnPOPOrder { get; set; }
        public decimal HoldingValueAtBuyPrice { get; set; }
        public DateTime? DateOfLastStockCount { get; set; }
        public decimal PreReceiptAllocationQty { get; set; }
        public decimal QuantityAllocatedBOM { get; set; }
        public decimal QuantityReserved { get; set; }
        public byte[] OpLock { get; set; }
        /// <summary>
        /// DateTimeCreated and DateTimeUpdated are non-nullable, unlike the nullable sale and stock
        /// count dates above.
        /// </summary>
        public DateTime DateTimeCreated { get; set; }
        public DateTime DateTimeUpdated { get; set; }
    }
}
