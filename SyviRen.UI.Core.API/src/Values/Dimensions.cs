/*
 * Holds layout sizes shared across views as static readonly fields, most of them chosen once at
 * class initialization by DeviceUtils.IsTablet. The methods recompute on every call instead. On
 * tablets they use the tablet scale constants, and on phones they use a fraction of
 * DefaultStyles.ScreenShorterSide. Fields that read other fields depend on declaration order,
 * because a static initializer that reads a later field of the same class sees zero.
 */
using Cyrodor.UI.Core.API.Attribute;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Values
{
    [IgnoreReordering]
    public static class Dimensions
    {
        #region Donde esta Comentado | Common

        //     tab_menu_height
        public static readonly int HEADER_HEIGHT = 50;
        public static readonly int TAB_HEIGHT = DeviceUtils.IsTablet ? 56 : 60;


        //section_title_height
        public static readonly int SECTION_TITLE_HEIGHT = 56;

        public static readonly float HOME_TABLET_SECTION_SCALE = 1.2f;
        public static readonly float HOME_TABLET_SHOWCASE_SCALE = 1.1f;

        public static int GetHomeIconSize()
        {
            // Tablet: 150 × 1.2 = 180. Phone with a 375 shorter side: 375 × 0.36 = 135.
            return (int)(DeviceUtils.IsTablet
            ? 150 * HOME_TABLET_SECTION_SCALE
            : DefaultStyles.ScreenShorterSide * 0.36f);
        }

        public static int GetHomeSongIconSize()
        {
            var resultSize = GetHomeIconSize();
            // Adds 55 on phones and 55 × 1.2 = 66 on tablets, giving 190 and 246 for the examples
            // in GetHomeIconSize.
            return resultSize + (int)((DeviceUtils.IsTablet ? HOME_TABLET_SECTION_SCALE : 1) * 55);
        }

        public static int GetHomePaddingItems()
        {
            var resultSize = GetHomeIconSize();
            // Phone: 12% of the icon size, so 135 × 0.12 = 16.2 → 16. Tablet ignores the icon
            // size: 16 × 1.2 = 19.2 → 19.
            return (int)(DeviceUtils.IsTablet
                ? 16 * HOME_TABLET_SECTION_SCALE
                : resultSize * 0.12f);
        }

        public static readonly int SHOWCASE_TABLET_WIDTH = (int)(560f * HOME_TABLET_SHOWCASE_SCALE);
        public static readonly int SHOWCASE_TABLET_HEIGHT = (int)(315f * HOME_TABLET_SHOWCASE_SCALE);
        public static readonly int SHOWCASE_COVER_SIZE = DeviceUtils.IsTablet ? (int)(193f * HOME_TABLET_SHOWCASE_SCALE) : 128;
        /// <summary>
        /// The cast truncates rather than rounds, so 18 × 1.1 = 19.8 becomes 19 on tablets.
        /// </summary>
        public static readonly int SHOWCASE_SIDE_PADDING = DeviceUtils.IsTablet ? (int)(18f * HOME_TABLET_SHOWCASE_SCALE) : 12;
        public static readonly int SHOWCASE_ALBUM_COVER_SIZE = DeviceUtils.IsTablet ? 100 : 60;



        // edit_text_height / toggle_button_height
        public static readonly int EDIT_TEXT_HEIGHT = DeviceUtils.IsTablet ? 45 : 40;

        // medium_button_height
        public static readonly int EXTERNAL_LOGIN_BUTTON_HEIGHT = DeviceUtils.IsTablet ? 50 : 45;

        public static readonly float LOGIN_WIDTH_PERCENTAGE = DeviceUtils.IsTablet ? 0.7f : 1;
        /// <summary>
        /// Tablet: 0.7 × 0.85 = 0.595. Phone stays at 1.
        /// </summary>
        public static readonly float LOGIN_ELEMENT_SMALL_WIDTH_PERCENTAGE = LOGIN_WIDTH_PERCENTAGE * (DeviceUtils.IsTablet ? 0.85f : 1.0f);
        public static readonly float TABLET_VIEW_PERCENT = 0.8f;

        public static readonly float SONGQUEUE_CELL_HEIGHT = DeviceUtils.IsTablet ? 80 : 65;

        public static readonly int EDIT_TEXT_PADDING_HORIZONTAL = 20;
        public static readonly int EDIT_TEXT_PADDING_VERTICAL = 15;


        /// <summary>
        /// Phone: 2 × 45 + 20 + 30 + 45 = 185. Tablet: 2 × 50 + 20 + 30 + 50 = 200.
        /// </summary>
        public static readonly int SPLASH_BUTTON_CONTAINER_HEIGHT =
            2 * (DeviceUtils.IsTablet ? 50 : 45) +
            MarginDimensions.BUTTON_MARGIN +
            MarginDimensions.LARGE_MARGIN +
            EXTERNAL_LOGIN_BUTTON_HEIGHT;

        /// <summary>
        /// Adds one more margin and one more button: 250 on phones, 270 on tablets.
        /// </summary>
        public static readonly int SPLASH_BUTTON_CONTAINER_HEIGHT_WITH_APPLE = SPLASH_BUTTON_CONTAINER_HEIGHT + MarginDimensions.BUTTON_MARGIN + EXTERNAL_LOGIN_BUTTON_HEIGHT;

        public static readonly int INDICATOR_BAR_HEIGHT = 20;
        public static readonly int SEARCH_HEADER_HEIGHT = 60;
        public static readonly int CELL_ACCESSORY_PADDING = DeviceUtils.IsTablet ? 26 : 16;

        #endregion
    }
}
