/*
 * Holds a stock issue or return page's state: mode, colour, date, warehouse, analysis, internal
 * area, references and the item being moved.
 */
using System;
using Galvavio.Common.Constants;
using Galvavio.Common.Extensions;
using Galvavio.Common.Protocol;

namespace Galvavio.Common.DTO
{
    public class StockIssuePageDataDTO
    {
        public IssueReturnPageMode PageMode { get; set; }
        public string PageColorHex { get; set; }
        public DateTime IssueDate { get; set; }
        public WarehouseDTO Warehouse { get; set; }
        public AnalysisDTO Analysis { get; set; }
        public InternalAreaDTO InternalArea { get; set; }
        public string AdditionalReference { get; set; }
        public string BatchReference { get; set; }
        public TransactionStockItemDTO TransactionItem { get; set; }

        /// <summary>
        /// HasChanges is only a settable flag; setting other properties does not update it.
        /// </summary>
        public bool HasChanges { get; set; }
    }
}
