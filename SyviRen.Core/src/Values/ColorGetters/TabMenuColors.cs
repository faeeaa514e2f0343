/*
 * Supplies the tab-menu colors for phone and tablet layouts plus a loading style, chosen once by
 * brand. GetInstance builds SellezoColors for SELLEZO, or SkColors otherwise, on its first call
 * and caches it statically. The loading style is assembled inline from shared palette values
 * instead of coming from a predefined style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class TabMenuColors
    {
        private static ITabMenuColors _instance;

        public static ITabMenuColors GetInstance()
        {
            if (_instance == null)
            {
                if (AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO)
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

        private class SkColors : ITabMenuColors
        {
            public Color ItemTitleSelectedText => Colors.WhiteColor;
            /// <summary>
            /// Creates a new LoadingBehaviourStyle on every read, so each caller gets its own
            /// object and changing one does not alter what later reads return. Both palettes build
            /// it from the same two colors.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => new LoadingBehaviourStyle
            {
                BackgroundColor = Colors.LoadingBackgroundColor,
                LoaderColor = Colors.ImageLoadingColor
            };
            /// <summary>
            /// Unselected tab titles use a fixed hex color here, while SELLEZO uses the shared
            /// GrayDark.
            /// </summary>
            public Color ItemTitleUnselectedText => Color.FromHex("777777");
            public Color PhoneTabContainerBackground => Colors.BlackDark;
            public Color TabletTabContainerBackground => Colors.BlackDark;
            public Color TabletTabTitleContainerBackground => Colors.BlackDark;
        }

        private class SellezoColors : ITabMenuColors
        {
            public Color ItemTitleSelectedText => Colors.RedColor;
            public Color ItemTitleUnselectedText => Colors.GrayDark;
            public LoadingBehaviourStyle LoadingStyle => new LoadingBehaviourStyle
            {
                BackgroundColor = Colors.LoadingBackgroundColor,
                LoaderColor = Colors.ImageLoadingColor
            };
            public Color PhoneTabContainerBackground => Colors.WhiteDarkerColor;
            public Color TabletTabContainerBackground => Colors.WhiteDarkerColor;
            public Color TabletTabTitleContainerBackground => Colors.WhiteDarkerColor;
        }
    }
}
