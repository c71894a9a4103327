/*
 * Carries a sales order with the batch reference, despatch date and printed flag used to save a
 * despatch.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class SaveDespatchDTO
    {
        public string BatchReference { get; set; }
        public SalesOrderDTO SalesOrder { get; set; }
        public DateTime DespatchDate { get; set; }
        public bool Printed { get; set; }
    }
}
