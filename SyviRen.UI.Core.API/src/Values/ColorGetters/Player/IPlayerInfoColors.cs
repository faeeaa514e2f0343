/*
 * Colors for the player info panel: background, title, author and style text, and separate label
 * and value text colors for duration, genre, key and year.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Player
{
    public interface IPlayerInfoColors
    {
        Color AuthorText { get; }
        Color Background { get; }
        Color DurationLabelText { get; }
        Color DurationText { get; }
        Color GenreLabelText { get; }
        Color GenreText { get; }
        Color InTheStyleOfText { get; }
        Color KeyLabelText { get; }
        Color KeyText { get; }
        Color TitleText { get; }
        Color YearLabelText { get; }
        Color YearText { get; }
    }
}
