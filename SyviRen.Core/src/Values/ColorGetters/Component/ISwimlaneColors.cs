/*
 * Supplies swimlane colors: title, song and sub-text, view-more text, image loading color, and
 * toast background and text.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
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
