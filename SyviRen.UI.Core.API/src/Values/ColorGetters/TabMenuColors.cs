/*
 * Holds per-brand colours for the tab menu: selected and unselected title text, the tab container
 * backgrounds for phone and tablet, and a loading style. GetInstance reads AppType.Brand only on
 * its first call and returns the cached palette on later calls.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public static class TabMenuColors
    {
        private static ITabMenuColors _instance = null;
        public static ITabMenuColors GetInstance()
        {
            if (_instance == null)
            {
                // Any brand other than SELLEZO gets SkColors.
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
            /// Builds a new LoadingBehaviourStyle on each read, so callers can change the returned
            /// object without affecting others. Its two colours are the same in both palettes.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => new LoadingBehaviourStyle()
            {
                BackgroundColor = Colors.LoadingBackgroundColor,
                LoaderColor = Colors.ImageLoadingColor
            };
            /// <summary>
            /// Unselected titles use a literal hex value here, while SELLEZO uses Colors.GrayDark.
            /// </summary>
            public Color ItemTitleUnselectedText => Color.FromHex("777777");
            /// <summary>
            /// Phone and tablet containers share BlackDark. SELLEZO uses WhiteDarkerColor for all
            /// three.
            /// </summary>
            public Color PhoneTabContainerBackground => Colors.BlackDark;
            public Color TabletTabContainerBackground => Colors.BlackDark;
            public Color TabletTabTitleContainerBackground => Colors.BlackDark;
        }

        private class SellezoColors : ITabMenuColors
        {
            public Color ItemTitleSelectedText => Colors.RedColor;
            public Color ItemTitleUnselectedText => Colors.GrayDark;
            public LoadingBehaviourStyle LoadingStyle => new LoadingBehaviourStyle()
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
