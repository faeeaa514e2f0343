namespace SyviRen.Communication.API
{
    /// <summary>
    /// Store item element
    /// </summary>
    public enum SKProduct
    {
        /// <summary>
        /// Represents the karaoke product
        /// </summary>
        KARAOKE
    };
}
