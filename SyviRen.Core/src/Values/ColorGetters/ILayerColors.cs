/*
 * Supplies background colors for the app's layers: main window and layout, header, context menu,
 * overlay, player and preroll.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface ILayerColors
    {
        Color ContextMenuBackground { get; }

        Color HeaderBackground { get; }

        Color MainLayoutBackground { get; }

        Color MainWindowBackground { get; }

        Color OverlayBackground { get; }

        Color PlayerBackground { get; }

        Color PrerollBackground { get;  }
    }
}
