namespace MobileAPI.Model
{
    /// <summary>
    /// Application settings served by the MobileAPI.
    /// </summary>
    public class ApplicationConfig
    {
        public AdsConfig AdsConfig { get; set; }

        /// <summary>
        /// The device's address as the server saw it.
        /// </summary>
        public string IpAddress { get; set; }
    }
}
