/*
 * Provides the dialog colors for the current brand. It picks one of two private IDialogColors
 * implementations on the first GetInstance call and caches it in a static field for all later
 * callers.
 */
using Cyrodor.UI.Core.API.Graphic;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters.Styles
{
    public static class DialogColors
    {
        private static IDialogColors _instance;

        public static IDialogColors GetInstance()
        {
            if (_instance == null)
            {
                // Any brand other than SELLEZO gets SkColors. The two palettes differ only in
                // TitleText, orange versus red.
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

        private class SkColors : IDialogColors
        {
            public Color Background => Colors.WhiteColor;
            public Color MessageText => Colors.GrayDark;
            public Color NormalButtonText => Colors.GrayDark;
            public Color TitleText => Colors.OrangeColor;
        }

        private class SellezoColors : IDialogColors
        {
            public Color Background => Colors.WhiteColor;
            public Color MessageText => Colors.GrayDark;
            public Color NormalButtonText => Colors.GrayDark;
            public Color TitleText => Colors.RedColor;
        }
    }
}
