/*
 * Supplies the edit-text colors for default and login fields, selected once by brand. GetInstance
 * creates SellezoColors or SkColors on its first call and keeps it in a static field, so the brand
 * is read only once. Each property is an expression body evaluated on every read.
 */
using Cyrodor.UI.Core.API.Graphic;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters.Styles
{
    public static class EditTextStylesColors
    {
        private static IEditTextStylesColors _instance;

        public static IEditTextStylesColors GetInstance()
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

        private class SkColors : IEditTextStylesColors
        {
            public Color DefaultBackground => Color.WHITE;
            public Color DefaultBorder => Color.TRANSPARENT;
            /// <summary>
            /// The default hint is built from fixed RGB components on each read, and both palettes
            /// use the same value.
            /// </summary>
            public Color DefaultHint => Color.FromRGB(210, 210, 210);
            public Color DefaultText => Colors.OrangeColor;
            public Color LoginBackground => Color.WHITE;
            public Color LoginBorder => Colors.GrayMid;
            public Color LoginHint => Colors.GrayHintLightColor;
            public Color LoginText => Colors.OrangeColor;
        }

        private class SellezoColors : IEditTextStylesColors
        {
            public Color DefaultBackground => Color.WHITE;
            public Color DefaultBorder => Color.TRANSPARENT;
            public Color DefaultHint => Color.FromRGB(210, 210, 210);
            public Color DefaultText => Color.BLACK;
            /// <summary>
            /// The SELLEZO login field has a transparent background with white text, so its look
            /// depends on the surface behind it. SkColors instead draws the field white with orange
            /// text.
            /// </summary>
            public Color LoginBackground => Color.TRANSPARENT;
            public Color LoginBorder => Colors.GrayBorderColor;
            public Color LoginHint => Colors.GrayHintColor;
            public Color LoginText => Colors.WhiteColor;
        }
    }
}
