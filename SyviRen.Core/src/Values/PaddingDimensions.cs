/*
 * Padding sizes for layouts; only LOGIN_BOTTOM_PADDING depends on the device, 80 on tablet and 50
 * otherwise, fixed at type initialization.
 */
using Cyrodor.UI.Core.API.Utils;


namespace SyviRen.Core.Values
{
	public static class PaddingDimensions
	{
		public static readonly int BOTTOM_PADDING = 10;
		public static readonly int LOGIN_BOTTOM_PADDING = DeviceUtils.IsTablet ? 80 : 50;
		public static readonly int LOGIN_SIDE_PADDING = 25;
		public static readonly int SIDE_PADDING = 15;
		public static readonly int TOP_PADDING = 10;
	}
}
