/*
 * Supplies the generic contextual menu's colours for the normal and pressed states of its cancel
 * and item buttons. The palette is chosen by app brand on first use and cached in a static field.
 * The two palettes share every background and differ only in text colours.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    using Cyrodor.UI.Core.API.Graphic;

    public static class GenericContextualMenuColors
    {
        private static IGenericContextualMenuColors _instance;

        public static IGenericContextualMenuColors GetInstance()
        {
            if (_instance == null)
            {
                // Any brand other than CyrodorMusicChoice gets the Sk palette.
                if (AppType.Brand == Communication.Galaxie.AppBrand.CyrodorMusicChoice)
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

        private class SkColors :
            IGenericContextualMenuColors
        {
            /// <summary>
            /// Takes the red, green and blue channels of Colors.Black and sets the alpha channel to
            /// 240, instead of using Colors.Black's own alpha.
            /// </summary>
            public Color Background => Color.FromRGBA(Colors.Black.Red, Colors.Black.Green, Colors.Black.Blue, 240);

            /// <summary>
            /// Button backgrounds are transparent in both states, so the only change this palette
            /// gives a pressed button is the text colour switching to its Pressed variant.
            /// </summary>
            public Color CancelButtonBackgroundNormal => Color.TRANSPARENT;

            public Color CancelButtonBackgroundPressed => Color.TRANSPARENT;

            public Color CancelButtonTextNormal => Colors.GrayMid;

            public Color CancelButtonTextPressed => Colors.GrayMidPressedColor;

            public Color MenuItemButtonBackgroundNormal => Color.TRANSPARENT;

            public Color MenuItemButtonBackgroundPressed => Color.TRANSPARENT;

            public Color MenuItemButtonTextNormal => Colors.OrangeColor;

            public Color MenuItemButtonTextPressed => Colors.OrangePressedColor;
        }

		private class SellezoColors :
            IGenericContextualMenuColors
        {
            /// <summary>
            /// This is the same computed background as in the Sk palette.
            /// </summary>
            public Color Background => Color.FromRGBA(Colors.Black.Red, Colors.Black.Green, Colors.Black.Blue, 240);
            
            public Color CancelButtonBackgroundNormal => Color.TRANSPARENT;

            public Color CancelButtonBackgroundPressed => Color.TRANSPARENT;

            public Color CancelButtonTextNormal => Colors.WhiteColor;

            public Color CancelButtonTextPressed => Colors.WhitePressedColor;

            public Color MenuItemButtonBackgroundNormal => Color.TRANSPARENT;

            public Color MenuItemButtonBackgroundPressed => Color.TRANSPARENT;

            public Color MenuItemButtonTextNormal => Colors.WhiteColor;

            public Color MenuItemButtonTextPressed => Colors.WhitePressedColor;
        }
    }
}
