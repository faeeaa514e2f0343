/*
 * Colors for the player controls: background, buffering loader, the ChromecastButton background
 * and tint, current, separator and total time text, and the seek bar minimum, maximum and
 * buffering colors.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Player
{
    public interface IPlayerControlsColors
    {
        Color Background { get; }
        Color BufferingLoader { get; }
        Color ChromecastButtonBackground { get; }
        Color ChromecastButtonTint { get; }
        Color CurrentTimeText { get; }
        Color SeekBuffering { get; }
        Color SeekMax { get; }
        Color SeekMin { get; }
        Color TimeSeparatorText { get; }
        Color TotalTimeText { get; }
    }
}
