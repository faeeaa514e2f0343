/*
 * Font sizes as static readonly ints, grouped into fixed sizes and a scale of named steps. Each
 * DeviceUtils.IsTablet choice is made once at type initialization, so a size does not change after
 * that.
 */
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Attribute;


namespace SyviRen.Core.Values
{
	[IgnoreReordering]
	public static class FontDimensions
	{
		/*
		 * Specific Sized Fonts
		 */

		public static readonly int TAB_MENU_ITEM_FONT = 12;
		/// <summary>
		/// This block keeps the same size on tablet and phone; the device-dependent sizes start
		/// with SING_NOW_FONT_SIZE.
		/// </summary>
		public static readonly int OVERLAY_MENU_BUTTON_FONT = 14;
		public static readonly int CATEGORY_FONT = 17;
		public static readonly int VIEW_ALL_FONT = 14;
		public static readonly int SONG_LIST_FONT_SIZE = 15;
		public static readonly int SONG_FONT_SIZE = 12;
		public static readonly int IN_THE_STYLE_OF_FONT_SIZE = 8;

		public static readonly int SING_NOW_FONT_SIZE = DeviceUtils.IsTablet ? 16 : 12;
		public static readonly int ABOUT_TEXT_LARGE = DeviceUtils.IsTablet ? 20 : 15;
		public static readonly int ABOUT_TEXT_MEDIUM = DeviceUtils.IsTablet ? 18 : 12;
		public static readonly int SHOWCASE_TITLE_FONT = DeviceUtils.IsTablet ? 25 : 15;
		public static readonly int SHOWCASE_ARTIST_FONT = DeviceUtils.IsTablet ? 25 : 15;
		public static readonly int SHOWCASE_SMALL_FONT = DeviceUtils.IsTablet ? 15 : 9;
		public static readonly int CONTACT_US_TEXT_FONT = DeviceUtils.IsTablet ? 20 : 16;

		public static readonly int FONTSIZE_IMPORTANT_ROUND_BUTTON = DeviceUtils.IsTablet ? 20 : 18;
		public static readonly int FONTSIZE_NORMAL_ROUND_BUTTON = DeviceUtils.IsTablet ? 16 : 14;


		/*
		 * Dynamic Sized Fonts
		 */
		public static readonly int LARGE_FONT_SIZE = DeviceUtils.IsTablet ? 18 : 16;
		public static readonly int MEDIUM_FONT_SIZE = DeviceUtils.IsTablet ? 16 : 14;
		public static readonly int SMALL_FONT_SIZE = DeviceUtils.IsTablet ? 14 : 12;
		/// <summary>
		/// The steps are declared out of size order; from smallest, phone runs 8, 10, 12, 14, 16,
		/// 18, 20, 22 and tablet 10, 12, 14, 16, 18, 20, 28, 30, so tablet's XXLARGE jumps by 8.
		/// </summary>
		public static readonly int XLARGE_FONT_SIZE = DeviceUtils.IsTablet ? 20 : 18;
		public static readonly int XSMALL_FONT_SIZE = DeviceUtils.IsTablet ? 12 : 10;
		public static readonly int XXLARGE_FONT_SIZE = DeviceUtils.IsTablet ? 28 : 20;
		public static readonly int XXSMALL_FONT_SIZE = DeviceUtils.IsTablet ? 10 : 8;
		public static readonly int XXXLARGE_FONT_SIZE = DeviceUtils.IsTablet ? 30 : 22;
	}
}
