/*
 * Seek bar appearance: bar height, scrubber size, and separate colors for the minimum, maximum and
 * buffering parts of the track.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.Style.Interface
{
    public interface ISeekBarStyle : IUIElementStyle
    {
        int BarHeight { get; set; }
        Color BufferingTrackColor { get; set; }
        Color MaximumTrackColor { get; set; }
        Color MinimumTrackColor { get; set; }
        int ScrubberSize { get; set; }
    }
}
