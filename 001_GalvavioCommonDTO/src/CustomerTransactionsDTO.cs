/*
 * Carries one customer document row: its date, type, number and a gross total held as a double.
 */
namespace Galvavio.Common.DTO
{
    using System;

    public class CustomerTransactionsDTO
    {
        public DateTime DocumentDate { get; set; }
        public string DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public double GrossTotal { get; set; }
    }
}
