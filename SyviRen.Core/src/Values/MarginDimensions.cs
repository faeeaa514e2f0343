/*
 * Fixed margin sizes, the same on every device; BUTTON_MARGIN and LARGE_MARGIN also feed the
 * splash button container heights in Dimensions.
 */
using Cyrodor.UI.Core.API.Attribute;


namespace SyviRen.Core.Values
{
	[IgnoreReordering]
	public static class MarginDimensions
	{
		public static readonly int BUTTON_MARGIN = 20;
		public static readonly int LARGE_MARGIN = 30;
		public static readonly int MEDIUM_MARGIN = 20;
		public static readonly int SMALL_MARGIN = 10;
		public static readonly int XSMALL_MARGIN = 5;
	}
}
