namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    using Communication.Galaxie;
    using Cyrodor.UI.Core.API.Graphic;

    /// <summary>
    /// Holds the background colours for the app's layers, such as the header, main window, overlay,
    /// player and preroll. Callers get them through GetInstance.
    /// </summary>
    public static class LayerColors
    {
        private static ILayerColors _instance;

        /// <summary>
        /// The brand is read only on the first call. The chosen set is cached, so a later change to
        /// AppType.Brand has no effect for the rest of the process.
        /// </summary>
        public static ILayerColors GetInstance()
        {
            if (_instance == null)
            {
                // Sellezo is the only brand matched by name. Every other brand value falls through to
                // the Sk set.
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

        /// <summary>
        /// This differs from the Sellezo set only in HeaderBackground. Every other layer resolves to
        /// the same colour in both brands.
        /// </summary>
        private class SkColors : ILayerColors
        {
            public Color ContextMenuBackground => Colors.PlayerControlsBackgroundColor;
            public Color HeaderBackground => Colors.BlackDark;
            public Color MainLayoutBackground => Color.BLACK;
            public Color MainWindowBackground => Colors.Black;
            /// <summary>
            /// Overlay and preroll are transparent in both brands, so the layers underneath stay
            /// visible.
            /// </summary>
            public Color OverlayBackground => Color.TRANSPARENT;
            public Color PlayerBackground => Color.BLACK;
            public Color PrerollBackground => Color.TRANSPARENT;
        }

        private class SellezoColors : ILayerColors
        {
            public Color ContextMenuBackground => Colors.PlayerControlsBackgroundColor;
            public Color HeaderBackground => Colors.GrayDarker;
            public Color MainLayoutBackground => Color.BLACK;
            public Color MainWindowBackground => Colors.Black;
            public Color OverlayBackground => Color.TRANSPARENT;
            public Color PlayerBackground => Color.BLACK;
            public Color PrerollBackground => Color.TRANSPARENT;
        }
    }
}
