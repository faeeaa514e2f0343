/*
 * Fixed margins, the same on every device. BUTTON_MARGIN and LARGE_MARGIN feed the splash
 * container heights in Dimensions, so changing them changes those totals.
 */
using Cyrodor.UI.Core.API.Attribute;

namespace SyviRen.UI.Core.API.Values
{
    [IgnoreReordering]
    public static class MarginDimensions
    {
        #region Donde esta comentado | Common
        // button_padding
        public static readonly int BUTTON_MARGIN = 20;

        //grid_bottom_margin
        public static readonly int LARGE_MARGIN = 30;

        //view_top_margin
        public static readonly int MEDIUM_MARGIN = 20;
        public static readonly int SMALL_MARGIN = 10;
        public static readonly int XSMALL_MARGIN = 5;
        #endregion
    }
}
