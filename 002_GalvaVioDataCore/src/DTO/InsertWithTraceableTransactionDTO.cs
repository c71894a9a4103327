/*
 * Request and update payloads that group stock transaction data for the data layer. Two of them
 * pair one BSMTransaction with its traceable lines plus a confirm flag; the others carry a batch
 * reference with a date and reference, a stock-take transaction view with its user, or a list of
 * IDs with one date.
 */
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Mappings;
using System;
using System.Collections.Generic;

namespace Galvavio.Data.Core.DTO
{
    public class InsertWithTraceableTransactionDTO
    {
        public bool SetToConfirmed { get; set; }
        public BSMTransaction Transaction { get; set; }
        /// <summary>
        /// These lines are BSMTraceableItem entities. InsertWithTraceableItemDTO below carries
        /// TraceableTransactionItemDTO objects and adds a SerialTracked flag.
        /// </summary>
        public List<BSMTraceableItem> Traceables { get; set; }
    }

    public class UpdateToConfirmedByBatchReferenceDTO
    {
        public Guid BatchReference { get; set; }
        public DateTime TransactionDate { get; set; }
        public string Reference { get; set; }
    }

    public class InsertWithTraceableItemDTO
    {
        public BSMTransaction Transaction { get; set; }
        public List<TraceableTransactionItemDTO> TraceableItems { get; set; }
        public bool SerialTracked { get; set; }
        public bool SetToConfirmed { get; set; }
    }

    public class UpdateStockTakeDTO
    {
        public BSMTransactionVw Transaction { get; set; }
        public User CurrentUser { get; set; }
    }

    public class UpdateStockTakeSageDateDTO
    {
        public List<long> IDs { get; set; }
        public DateTime SageDate { get; set; }
    }
}
