namespace Cyrodor.Chromecast.Core.API.Constants
{
    /// <summary>
    /// Represents values that are useful for a sender application.
    /// </summary>
    public class ChromecastConstants
    {
        /// <summary>
        /// Represents default media progress update value in milliseconds (1000 is one second).
        /// </summary>
        public const long MEDIA_PROGRESS_UPDATE_PERIOD_MS = 200;
    }
}
