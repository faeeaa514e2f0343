/*
 * Supplies background colors for the app's layers, from the main window and layout down to the
 * header, player, context menu, overlay and preroll. The brand is read once in GetInstance and the
 * chosen set is cached. Only HeaderBackground differs between the two brands; every other property
 * is identical in both classes.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class LayerColors
    {
        private static ILayerColors _instance;

        public static ILayerColors GetInstance()
        {
            if (_instance == null)
            {
                if (AppType.Brand == AppBrand.SELLEZO)
                {
                    _instance = new SellezoColors();
                }
                else
                {
                    _instance = new SkColors();
                }
            }

            return _instance;
        }

        private class SkColors : ILayerColors
        {
            public Color ContextMenuBackground => Colors.PlayerControlsBackgroundColor;
            
            public Color HeaderBackground => Colors.BlackDark;

            /// <summary>
            /// MainLayoutBackground takes the library's Color.BLACK while MainWindowBackground
            /// below takes the palette's Colors.Black, so the two only stay equal as long as the
            /// palette value does.
            /// </summary>
            public Color MainLayoutBackground => Color.BLACK;
            
            public Color MainWindowBackground => Colors.Black;
            
            /// <summary>
            /// Overlay and preroll layers are transparent, so whatever layer lies beneath them
            /// shows through.
            /// </summary>
            public Color OverlayBackground => Color.TRANSPARENT;
            
            public Color PlayerBackground => Color.BLACK;

            public Color PrerollBackground => Color.TRANSPARENT;
        }
        
        private class SellezoColors : ILayerColors
        {
            public Color ContextMenuBackground => Colors.PlayerControlsBackgroundColor;
            
            /// <summary>
            /// This is the only layer color that differs from SkColors.
            /// </summary>
            public Color HeaderBackground => Colors.GrayDarker;

            public Color MainLayoutBackground => Color.BLACK;
            
            public Color MainWindowBackground => Colors.Black;
            
            public Color OverlayBackground => Color.TRANSPARENT;
            
            public Color PlayerBackground => Color.BLACK;

            public Color PrerollBackground => Color.TRANSPARENT;
        }
    }
}
