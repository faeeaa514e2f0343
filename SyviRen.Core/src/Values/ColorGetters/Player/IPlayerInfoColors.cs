/*
 * Groups the read-only colours of the player info panel; each detail has separate label and value
 * getters, so a label such as "Year" can differ in colour from its value.
 */
namespace SyviRen.Core.Values.ColorGetters.Player
{
    using Cyrodor.UI.Core.API.Graphic;

    public interface IPlayerInfoColors {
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
