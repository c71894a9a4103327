namespace Galvavio.Common.Constants
{
    /// <summary>
    /// Kind of a parsed GS1 element; GS1Data.GS1Type reaches clients as its number. The parts were
    /// written against two spellings, so each kind keeps both names as aliases of one value.
    /// </summary>
    public enum GS1TypeEnum
    {
        /// <summary>
        /// Not GS1 data (the "XX", "XXX" and "Type" entries), or an AI with no kind of its own.
        /// </summary>
        NoGS1Data = 0,
        /// <summary>AI 00.</summary>
        SSCCShippingContainerCode = 1,
        /// <summary>AI 01.</summary>
        GTIN = 2,
        ItemNumber = GTIN,
        /// <summary>AI 10.</summary>
        Batch_Number = 3,
        BatchLotNumber = Batch_Number,
        LotNumber = Batch_Number,
        Lot_Number_N = Batch_Number,
        /// <summary>AI 17.</summary>
        Expiry_Date = 4,
        ExpiryDate = Expiry_Date,
        /// <summary>AI 21.</summary>
        Serial_Number = 5,
        /// <summary>AI 30 and 37.</summary>
        QTYNumber = 6,
        /// <summary>AI 240 (additional product identification).</summary>
        AdditionalProductNumber = 7,
        AIDString = AdditionalProductNumber
    }
}
