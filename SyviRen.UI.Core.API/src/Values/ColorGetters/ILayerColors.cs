/*
 * Declares background colors for the main window, main layout, header, overlay, context menu,
 * player and preroll layers.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface ILayerColors
    {
        Color ContextMenuBackground { get; }
        Color HeaderBackground { get; }
        Color MainLayoutBackground { get; }
        Color MainWindowBackground { get; }
        Color OverlayBackground { get; }
        Color PlayerBackground { get; }
        Color PrerollBackground { get; }
    }
}
