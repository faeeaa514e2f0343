/*
 * Fixed paddings. Only LOGIN_BOTTOM_PADDING depends on the device: 80 on tablets and 50 on phones.
 */
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Values
{
    public static class PaddingDimensions
    {
        #region Donde esta comentado | Common
        public static readonly int BOTTOM_PADDING = 10;
        public static readonly int LOGIN_BOTTOM_PADDING = DeviceUtils.IsTablet ? 80 : 50;
        public static readonly int LOGIN_SIDE_PADDING = 25;
        public static readonly int SIDE_PADDING = 15;
        public static readonly int TOP_PADDING = 10;
        #endregion
    }
}
