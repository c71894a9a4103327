/*
 * Records one item's stock-take entry: stock take, warehouse, bin, recorded and counted
 * quantities, discrepancy note and creation time.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class StockTakeItemDto
    {
        public long ItemId { get; set; }

        public string Code { get; set; }

        public string StockName { get; set; }

        public long StocktakeId { get; set; }

        public long WarehouseId { get; set; }

        public long StocktakeStatusId { get; set; }

        public long BinItemId { get; set; }

        public decimal RecordedQuantityInStock { get; set; }

        /// <summary>
        /// ActualQuantityInStock defaults to 0 whether or not a count was given, so this flag is
        /// the only field here that shows a count was entered.
        /// </summary>
        public bool ActualQuantityEntered { get; set; }

        public decimal ActualQuantityInStock { get; set; }

        public string BinName { get; set; }

        public long? WarehouseItemId { get; set; }

        public decimal BinQtyInStock { get; set; }

        public string PartNumber { get; set; }

        public long ItemWarehouseId { get; set; }

        public string DiscrepancyNarrative { get; set; }

        public DateTime DateTimeCreated { get; set; }

        public string WarehouseName { get; set; }
    }
}
