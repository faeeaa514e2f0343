/*
 * Holds font sizes as static readonly ints fixed at class initialization. The first group is the
 * same on every device, while the rest pick a tablet or phone size through DeviceUtils.IsTablet.
 */
using Cyrodor.UI.Core.API.Attribute;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Values
{
    [IgnoreReordering]
    public static class FontDimensions
    {
        #region Donde esta comentado | Common
        public static readonly int TAB_MENU_ITEM_FONT = 12;
        public static readonly int OVERLAY_MENU_BUTTON_FONT = 14;
        public static readonly int CATEGORY_FONT = 17;
        public static readonly int VIEW_ALL_FONT = 14;
        public static readonly int SONG_LIST_FONT_SIZE = 15;
        public static readonly int SONG_FONT_SIZE = 12;
        public static readonly int IN_THE_STYLE_OF_FONT_SIZE = 8;
        public static readonly int SING_NOW_FONT_SIZE = DeviceUtils.IsTablet ? 16 : 12;
        public static readonly int ABOUT_TEXT_LARGE = DeviceUtils.IsTablet ? 20 : 15;
        public static readonly int ABOUT_TEXT_MEDIUM = DeviceUtils.IsTablet ? 18 : 12;

        /// <summary>
        /// Title and artist sizes are equal on both devices.
        /// </summary>
        public static readonly int SHOWCASE_TITLE_FONT = DeviceUtils.IsTablet ? 25 : 15;
        public static readonly int SHOWCASE_ARTIST_FONT = DeviceUtils.IsTablet ? 25 : 15;
        public static readonly int SHOWCASE_SMALL_FONT = DeviceUtils.IsTablet ? 15 : 9;

        public static readonly int CONTACT_US_TEXT_FONT = DeviceUtils.IsTablet ? 20 : 16;

        /// <summary>
        /// These two equal XLARGE_FONT_SIZE and MEDIUM_FONT_SIZE on both devices, but they are
        /// separate fields and do not follow changes to those.
        /// </summary>
        public static readonly int FONTSIZE_IMPORTANT_ROUND_BUTTON = DeviceUtils.IsTablet ? 20 : 18;
        public static readonly int FONTSIZE_NORMAL_ROUND_BUTTON = DeviceUtils.IsTablet ? 16 : 14;

        /// <summary>
        /// In this size ladder, tablets add 2 to the phone size at every step except XXLARGE and
        /// XXXLARGE, which add 8. The steps are not declared in size order.
        /// </summary>
        public static readonly int LARGE_FONT_SIZE = DeviceUtils.IsTablet ? 18 : 16;
        public static readonly int MEDIUM_FONT_SIZE = DeviceUtils.IsTablet ? 16 : 14;
        public static readonly int SMALL_FONT_SIZE = DeviceUtils.IsTablet ? 14 : 12;
        public static readonly int XLARGE_FONT_SIZE = DeviceUtils.IsTablet ? 20 : 18;
        public static readonly int XSMALL_FONT_SIZE = DeviceUtils.IsTablet ? 12 : 10;
        public static readonly int XXLARGE_FONT_SIZE = DeviceUtils.IsTablet ? 28 : 20;
        public static readonly int XXSMALL_FONT_SIZE = DeviceUtils.IsTablet ? 10 : 8;
        public static readonly int XXXLARGE_FONT_SIZE = DeviceUtils.IsTablet ? 30 : 22;

        #endregion
    }
}
