namespace MobileAPI.Client
{
    /// <summary>
    /// The process-wide configuration that every API's own settings are merged over.
    /// </summary>
    public class GlobalConfiguration : Configuration
    {
        /// <summary>
        /// The configuration in force; the app sets it once its server address is known.
        /// </summary>
        public static IReadableConfiguration Instance { get; set; } = new GlobalConfiguration();
    }
}
