/*
 * Returns brand-specific colours for two text-input looks, a default field and a login field, each
 * with background, border, hint and text colours. The palette is created on the first GetInstance
 * call from AppType.Brand and reused afterwards.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Styles
{
    public static class EditTextStylesColors
    {      
        private static IEditTextStylesColors _instance = null;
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
            /// The hint colour is built from literal channel values, the same in both palettes, so
            /// a change must be made in each class.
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
            /// The SELLEZO login field has a transparent background, white text and a
            /// GrayBorderColor border, whereas SkColors draws it on white with orange text.
            /// </summary>
            public Color LoginBackground => Color.TRANSPARENT;
            public Color LoginBorder => Colors.GrayBorderColor;
            public Color LoginHint => Colors.GrayHintColor;
            public Color LoginText => Colors.WhiteColor;
        }
   }
}
