/*
 * Carries the values to apply to one batch: its reference, transaction date, internal area,
 * optional analysis ID and confirmed flag.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class UpdateBatchRequestDTO
    {
        public string BatchReference { get; set; }
        public DateTime TransactionDate { get; set; }
        public long InternalAreaId { get; set; }
        public long? AnalysisId { get; set; }
        public bool Confirmed { get; set; }
    }
}
