/*
 * Toggle switch colors: thumb, track, off-state track, and off-state track border.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.Style.Interface
{
    public interface IToggleStyle: IUIElementStyle
    {
        Color ThumbColor { get; set; }
        Color TrackColor { get; set; }
        Color TrackOffColor { get; set; }
        Color TrackOffBorderColor { get; set; }
    }
}
