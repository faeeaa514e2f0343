/*
 * Supplies the contact-us info view's background and text color, choosing the Sellezo or Sk set
 * from AppType.Brand on the first GetInstance call and returning that cached object afterwards.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class ContactUsInfoColors
    {
        private static IContactUsInfoColors _instance;

        public static IContactUsInfoColors GetInstance()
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

        private class SkColors : IContactUsInfoColors
        {
            public Color Background => Colors.WhiteDarkerColor;

            /// <summary>
            /// Text and Background form a pair in each brand, so changing one brand's background
            /// means checking its text color too.
            /// </summary>
            public Color Text => Colors.GrayMid;
        }

        private class SellezoColors : IContactUsInfoColors
        {
            public Color Background => Colors.Black;

            public Color Text => Colors.WhiteColor;
        }
    }
}
