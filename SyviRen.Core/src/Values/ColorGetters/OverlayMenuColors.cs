/*
 * Gives overlay menus their background, image container, item title and side menu colors, picking
 * one of two private sets by AppType.Brand. GetInstance caches the first set it builds, so a brand
 * set afterwards is ignored for the rest of the run. The two sets share only the transparent
 * background.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    /// <summary>
    /// Overlay menu colors per brand, chosen once on first access.
    /// </summary>
    public static class OverlayMenuColors
    {
        private static IOverlayMenuColors _instance;

        public static IOverlayMenuColors GetInstance()
        {
            if (_instance == null)
            {
                // Every brand other than SELLEZO gets SkColors.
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

        private class SkColors : IOverlayMenuColors
        {
            /// <summary>
            /// The overlay itself stays transparent; only the side menu and image containers are
            /// painted.
            /// </summary>
            public Color Background => Color.TRANSPARENT;
            
            public Color ImageContainerBackground => Colors.WhiteColor;
            
            /// <summary>
            /// Orange titles sit on the light side menu; SellezoColors instead pairs white titles
            /// with a black side menu.
            /// </summary>
            public Color ItemTitleText => Colors.OrangeColor;

            public Color SideMenuBackground => Colors.WhiteDarkerColor;
        }
        
        private class SellezoColors : IOverlayMenuColors
        {
            public Color Background => Color.TRANSPARENT;
            
            public Color ImageContainerBackground => Colors.GrayDarker;
            
            public Color ItemTitleText => Colors.WhiteColor;

            public Color SideMenuBackground => Colors.Black;
        }
    }
}
