/*
 * Builds and caches the style for the login screen's main container, which is sized from the
 * screen's shorter side held by DefaultStyles.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.Core.Values {
    public static class ContainerStyle {
        private static UIElementStyle _loginMainContainer;

        /// <summary>
        /// The style is created on first read and then kept, so if that read happens while
        /// ScreenShorterSide is still zero or less, the bare fallback style stays cached.
        /// </summary>
        public static UIElementStyle LoginMainContainer => _loginMainContainer ?? (_loginMainContainer = CreateLoginMainContainer());

        private static UIElementStyle CreateLoginMainContainer() {
            // A shorter side of zero or less gives a default UIElementStyle with no width, padding
            // or gravity set.
            if (DefaultStyles.ScreenShorterSide <= 0) {
                return new UIElementStyle();
            }

            return new UIElementStyle()
            {
                Width = DefaultStyles.ScreenShorterSide,
                HeightMode = SizeMode.MatchParent,
                HorizontalLayoutGravity = LayoutGravity.Center,
                PaddingLeft = PaddingDimensions.LOGIN_SIDE_PADDING,
                PaddingRight = PaddingDimensions.LOGIN_SIDE_PADDING,
                PaddingBottom = PaddingDimensions.LOGIN_BOTTOM_PADDING
            };
        }
    }
}
