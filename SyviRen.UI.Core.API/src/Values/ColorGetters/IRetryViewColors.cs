/*
 * Declares the background, title and message colors for the retry view.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface IRetryViewColors
    {
        Color Background { get; }
        Color Title { get; }
        Color Message { get; }
    }
}
