/*
 * Colors for a swimlane: title and view-more text, song text and subtext, image loading, and a
 * toast.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    public interface ISwimlaneColors
    {
        Color ImageLoading { get; }
        Color SongSubText { get; }
        Color SongText { get; }
        Color TitleText { get; }
        Color ToastBackground { get; }
        Color ToastText { get; }
        Color ViewMoreText { get; }
    }
}
