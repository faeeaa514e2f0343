/*
 * Declares the artist list colors for the background, header, list and separator, plus a loading
 * behaviour style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface IArtistListColors
    {
        Color Background { get; }
        Color HeaderBackground { get; }
        Color HeaderTitleText { get; }
        Color ListBackground { get; }
        Color ListSeparator { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
    }
}
