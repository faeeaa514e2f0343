/*
 * List colors: the background and the text of the empty-list message.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    public interface IListColors
    {
        Color Background { get; }
        Color EmptyMessageText { get; }
    }
}
