namespace BeldeFen
{
    /// <summary>
    /// A store product with its prices; micros are millionths of the currency unit.
    /// </summary>
    public interface IProduct
    {
        string CurrencyCode { get; }
        bool HasIntroductoryPrice { get; }
        string IntroductoryPrice { get; }
        long IntroductoryPriceCycles { get; }
        long IntroductoryPriceMicros { get; }
        bool IsFamilyShareable { get; }
        string Price { get; }
        long PriceMicros { get; }
        string ProductId { get; }
        string Title { get; }
    }
}
