/*
 * Defines the TransactionTypes, SOPTypes and WebOrderStatus enums, plus a helper that turns every
 * TransactionTypes member into an ID and description pair.
 */
using System;
using System.Collections.Generic;

namespace Galvavio.Global
{
    public class TransactionTypeEnums
    {
        public class TransactionType
        {
            public int ID { get; set; }
            public string Description { get; set; }
        }

        public static List<TransactionType> GetTransactionTypes()
        {
            // Enum.GetValues returns members in ascending value order, so the list runs 1 to 27,
            // then 99.
            var values = Enum.GetValues(typeof(TransactionTypes));
            var transactionTypes = new List<TransactionType>();

            foreach (var value in values)
            {
                // ID is the numeric value and Description is the name with underscores as spaces,
                // e.g. Stock_Count gives 1 and "Stock Count"; BuildFinishedItem stays unchanged.
                transactionTypes.Add(new TransactionType() { ID = (int)value, Description = value.ToString().Replace('_', ' ') });
            }

            return transactionTypes;
        }

        public enum SOPTypes
        {
            ProductOrder = 1,
            Quote = 2
        }

        public enum TransactionTypes
        {
            Stock_Count = 1,
            Stock_In = 2,
            Stock_Out = 3,
            Location_Amend = 4,
            BuildFinishedItem = 5,
            Price_Edit = 6,
            Create_Invoice = 7,
            Create_Credit_Note = 8,
            Create_SO = 9,
            Allocate_SO = 10,
            Despatch_SO = 11,
            Create_PO = 12,
            Received_PO = 13,
            Create_PO_Return = 14,
            Despatch_PO_Return = 15,
            Project_Issue = 16,
            Quick_Pick = 17,
            BuildComponentItem = 18,
            ReturnFinishedIem = 19,
            ReturnComponentItem = 20,
            Invoice = 21,
            Order = 22,
            Credit_Note = 23,
            Timesheet = 24,
            InvoiceOnly = 25,
            PrintBarcode = 26,
            Create_Quote = 27,
            /// <summary>
            /// Numbering jumps from 27 to 99, so IDs are not contiguous and cannot serve as list
            /// indexes.
            /// </summary>
            SalesOut = 99
        }

        public enum WebOrderStatus
        {
            Pending = 1,
            New = 2,
            Despatched = 3,
            /// <summary>
            /// No member has value 4; casting 4 to this enum still succeeds but matches no name.
            /// </summary>
            Error = 5
        }
    }
}
