/*
 * Exposes the player controls' colours as read-only Color getters, so implementers supply each
 * value and callers can only read them.
 */
namespace SyviRen.Core.Values.ColorGetters.Player
{
    using Cyrodor.UI.Core.API.Graphic;

    public interface IPlayerControlsColors {
        Color Background { get; }
        Color BufferingLoader { get; }
        Color ChromecastButtonBackground { get; }
        Color ChromecastButtonTint { get; }
        Color CurrentTimeText { get; }
        /// <summary>
        /// The seek bar has separate buffering, min and max colours, so each part can be coloured
        /// on its own.
        /// </summary>
        Color SeekBuffering { get; }
        Color SeekMax { get; }
        Color SeekMin { get; }
        Color TimeSeparatorText { get; }
        Color TotalTimeText { get; }
    }
}
