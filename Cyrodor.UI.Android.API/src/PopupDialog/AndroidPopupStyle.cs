/*
 * Holds the colours and fonts used by popup dialogs in one lazily created shared instance whose
 * properties can be changed at run time.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Android.API.PopupDialog
{
    public class AndroidPopupStyle
    {
        private static AndroidPopupStyle _instance;

        public static AndroidPopupStyle Instance
        {
            get
            {
                // Created on the first read of Instance.
                if (_instance == null)
                {
                    _instance = new AndroidPopupStyle();
                }

                return _instance;
            }

            private set => _instance = value;
        }

        /// <summary>
        /// Replaces the shared instance with a fresh default one; code that already holds the old
        /// instance keeps that instance's values.
        /// </summary>
        public static void ResetToDefaultValues()
        {
            Instance = new AndroidPopupStyle();
        }

        public Color BackgroundColor { get; set; } = Color.FromHex("fafafa");

        public Font ButtonFont { get; set; } = Font.MakeSystemFont(FontType.Regular, 19);

        public Color DestructiveButtonColor { get; set; } = Color.RED;

        public Color MessageColor { get; set; } = Color.BLACK;

        public Font MessageFont { get; set; } = Font.MakeSystemFont(FontType.Regular, 16);

        public Color NormalButtonColor { get; set; } = Color.FromRGB(0, 122, 255);

        public Color SeperatorColor { get; set; } = Color.LIGHT_GRAY;

        public Color TextFieldBackgroundColor { get; set; } = Color.WHITE;

        public Color TextFieldBorderColor { get; set; } = Color.BLACK;

        public Color TitleColor { get; set; } = Color.BLACK;

        public Font TitleFont { get; set; } = Font.MakeSystemFont(FontType.Regular, 23);

        /// <summary>
        /// Private, so Instance is the only way to obtain one.
        /// </summary>
        private AndroidPopupStyle()
        {
        }
    }
}
