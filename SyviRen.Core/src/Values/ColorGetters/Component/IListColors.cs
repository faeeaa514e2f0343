/*
 * Supplies a list's background color and the color of its empty-list message.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
{
    public interface IListColors
    {
        Color Background { get; }

        Color EmptyMessageText { get;  }
    }
}
