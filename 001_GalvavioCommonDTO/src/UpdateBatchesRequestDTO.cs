/*
 * Applies one transaction date and confirmed flag to a list of batch references.
 */
using System;
using System.Collections.Generic;

namespace Galvavio.Common.DTO
{
    public class UpdateBatchesRequestDTO
    {
        public List<string> BatchReferences { get; set; }
        public DateTime TransactionDate { get; set; }
        public bool Confirmed { get; set; }

    }
}
