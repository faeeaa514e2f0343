/*
 * Dialogs get four read-only colours: background, title text, message text and normal button text.
 */
namespace SyviRen.Core.Values.ColorGetters.Styles
{
    using Cyrodor.UI.Core.API.Graphic;

    public interface IDialogColors {
        Color Background { get; }
        Color MessageText { get; }
        Color NormalButtonText { get; }
        Color TitleText { get; }
    }
}
