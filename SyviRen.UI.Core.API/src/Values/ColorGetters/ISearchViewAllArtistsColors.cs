/*
 * Declares the artist view-all colors for the background, header, list, separator and query text,
 * plus a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface ISearchViewAllArtistsColors
    {
        Color Background { get; }
        Color HeaderBackground { get; }
        Color HeaderText { get; }
        Color ListBackground { get; }
        Color ListSeparator { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
        Color QueryText { get; }
    }
}
