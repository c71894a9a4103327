namespace Galvavio.Common.Constants
{
    /// <summary>
    /// The first letter of the name is the PriceItem.PriceType code: "P" or "S".
    /// </summary>
    public enum PriceListType
    {
        Price = 0,
        Special = 1
    }
}
