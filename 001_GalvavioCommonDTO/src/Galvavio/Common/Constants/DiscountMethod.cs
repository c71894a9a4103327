namespace Galvavio.Common.Constants
{
    /// <summary>
    /// How a price was discounted; the name is sent to clients in PriceItemDTO.DiscountMethod.
    /// </summary>
    public enum DiscountMethod
    {
        None = 0,
        Standard = 1,
        Account = 2
    }
}
