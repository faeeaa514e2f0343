namespace MobileAPI.Model
{
    /// <summary>
    /// The product whose latest version is asked for.
    /// </summary>
    public class KaraokeProduct
    {
    }
}
