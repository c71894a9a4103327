/*
 * Numbers the transaction types for storage; values run 1 to 27 with no gaps and SalesOut stands
 * apart at 99.
 */
namespace Galvavio.Common.Constants
{
    /// <summary>
    /// Transaction types, the same names and values as Galvavio.Global
    /// TransactionTypeEnums.TransactionTypes (stored as TranTypeID).
    /// </summary>
    public enum BS50TransactionTypes
    {
        /// <summary>
        /// Values are stored as numbers, so renumbering a member changes the meaning of rows
        /// already saved.
        /// </summary>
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
        /// At 99, so new types can take 28 onward without clashing.
        /// </summary>
        SalesOut = 99
    }
}
