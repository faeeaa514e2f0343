/*
 * Default media progress update period in milliseconds; ChromecastContext starts its configurable
 * period at this value.
 */
namespace Cyrodor.Chromecast.Constants
{
    public class ChromecastConstants
    {
        public const long MEDIA_PROGRESS_UPDATE_PERIOD_MS = 200;
    }
}
