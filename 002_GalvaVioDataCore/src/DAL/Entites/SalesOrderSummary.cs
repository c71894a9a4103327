/*
 * Holds one order's identifier, number, date, name and item count as plain settable properties,
 * with no checks or logic.
 */
using System;

namespace Galvavio.Data.Core.DAL.Entites
{
    public class SalesOrderSummary
    {
        public long Id { get; set; }
        public int OrderNumber { get; set; }
        public DateTime OrderDate { get; set; }
        public string Name { get; set; }
        public int ItemsCount { get; set; }
    }
}
