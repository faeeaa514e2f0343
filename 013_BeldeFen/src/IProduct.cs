namespace BeldeFen
{
    /// <summary>
    /// A product as the store describes it; prices come as display text and in micros.
    /// </summary>
    public interface IProduct
    {
        string CurrencyCode { get; }
        bool HasIntroductoryPrice { get; }
        string IntroductoryPrice { get; }
        long IntroductoryPriceCycles { get; }
        long IntroductoryPriceMicros { get; }
        string Price { get; }
        long PriceMicros { get; }
        string ProductId { get; }
        string Title { get; }
    }
}
