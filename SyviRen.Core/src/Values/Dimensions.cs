/*
 * Layout sizes in a static class, most chosen once at type initialization by DeviceUtils.IsTablet
 * and some scaled by the two HOME_TABLET factors. Readonly fields initialize in declaration order,
 * so a field may only use fields above it or other classes such as MarginDimensions. The home
 * sizes are methods and recompute on each call.
 */
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Attribute;
using Cyrodor.UI.Core.API.Property;


namespace SyviRen.Core.Values
{
	[IgnoreReordering]
	public static class Dimensions
	{
		public static readonly float HOME_TABLET_SECTION_SCALE = 1.2f;
		public static readonly float HOME_TABLET_SHOWCASE_SCALE = 1.1f;


		public static readonly int HEADER_HEIGHT = 50;
		public static readonly int TAB_HEIGHT = DeviceUtils.IsTablet ? 56 : 60;
		public static readonly int SECTION_TITLE_HEIGHT = 56;

		/// <summary>
		/// The int casts truncate: 560 * 1.1 gives 616, 315 * 1.1 gives 346 rather than 346.5, and
		/// the tablet side padding below becomes 19 from 19.8.
		/// </summary>
		public static readonly int SHOWCASE_TABLET_WIDTH = (int)(560 * HOME_TABLET_SHOWCASE_SCALE);
		public static readonly int SHOWCASE_TABLET_HEIGHT = (int) (315 * HOME_TABLET_SHOWCASE_SCALE);

		public static readonly int SHOWCASE_COVER_SIZE = DeviceUtils.IsTablet ? (int)(193 * HOME_TABLET_SHOWCASE_SCALE) : 128;
		public static readonly int SHOWCASE_SIDE_PADDING = DeviceUtils.IsTablet ? (int)(18 * HOME_TABLET_SHOWCASE_SCALE) : 12;
		public static readonly int SHOWCASE_ALBUM_COVER_SIZE = DeviceUtils.IsTablet ? 100 : 60;

		public static readonly int EDIT_TEXT_HEIGHT = DeviceUtils.IsTablet ? 45 : 40;
		public static readonly int EXTERNAL_LOGIN_BUTTON_HEIGHT = DeviceUtils.IsTablet ? 50 : 45;

		public static readonly float LOGIN_WIDTH_PERCENTAGE = (DeviceUtils.IsTablet ? 0.7f : 1);
		/// <summary>
		/// Tablet: 0.7 * 0.85 = 0.595; phone: 1 * 1 = 1.
		/// </summary>
		public static readonly float LOGIN_ELEMENT_SMALL_WIDTH_PERCENTAGE = LOGIN_WIDTH_PERCENTAGE * (DeviceUtils.IsTablet ? 0.85f : 1);

		public static readonly float TABLET_VIEW_PERCENT = 0.8f;
		public static readonly float SONGQUEUE_CELL_HEIGHT = DeviceUtils.IsTablet ? 80 : 65;

		public static readonly int EDIT_TEXT_PADDING_HORIZONTAL = 20;
		public static readonly int EDIT_TEXT_PADDING_VERTICAL = 15;

		/// <summary>
		/// Phone: 2*45 + 20 + 30 + 45 = 185; tablet: 2*50 + 20 + 30 + 50 = 200. The next field adds
		/// one more button margin and button height, giving 250 and 270.
		/// </summary>
		public static readonly int SPLASH_BUTTON_CONTAINER_HEIGHT = 2 * (DeviceUtils.IsTablet ? 50 : 45) + MarginDimensions.BUTTON_MARGIN + MarginDimensions.LARGE_MARGIN + EXTERNAL_LOGIN_BUTTON_HEIGHT;
		public static readonly int SPLASH_BUTTON_CONTAINER_HEIGHT_WITH_APPLE = SPLASH_BUTTON_CONTAINER_HEIGHT + MarginDimensions.BUTTON_MARGIN + EXTERNAL_LOGIN_BUTTON_HEIGHT;

		public static readonly int INDICATOR_BAR_HEIGHT = 20;

		public static readonly int SEARCH_HEADER_HEIGHT = 60;

		public static readonly int CELL_ACCESSORY_PADDING = DeviceUtils.IsTablet ? 26 : 16;

		public static int GetHomeIconSize()
		{
			// Phone size follows the screen's shorter side, so 375 gives 135; tablet is fixed at
			// 150 * 1.2 = 180. The two methods below build on this value.
			return (int)(DeviceUtils.IsTablet ? 150f * HOME_TABLET_SECTION_SCALE : DefaultStyles.ScreenShorterSide * 0.36f);
		}

		public static int GetHomeSongIconSize()
		{
			// Adds 55 on phone and 66 on tablet, so a 375 shorter side gives 190 and tablet gives
			// 246.
			return GetHomeIconSize() + (int)((DeviceUtils.IsTablet ? HOME_TABLET_SECTION_SCALE : 1f) * 55f);
		}

		public static int GetHomePaddingItems()
		{
			// Tablet: 16 * 1.2 = 19.2 truncates to 19; phone: 12 percent of the icon size, so 135
			// gives 16.
			return DeviceUtils.IsTablet ? (int)(16f * HOME_TABLET_SECTION_SCALE) : (int)(GetHomeIconSize() * 0.12f);
		}
	}
}
