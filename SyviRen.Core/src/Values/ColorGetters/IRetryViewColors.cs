/*
 * Supplies background, title and message colors for a retry view.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface IRetryViewColors
    {
        Color Background { get; }

        Color Title { get; }

        Color Message { get; }
    }
}
