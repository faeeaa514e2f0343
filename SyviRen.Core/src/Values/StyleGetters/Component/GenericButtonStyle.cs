using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Values.StyleGetters.Component {
    /// <summary>
    /// Chooses button metrics once by app brand. Tablet checks are made on every property read.
    /// </summary>
    public static class GenericButtonStyle {
        private static IGenericButtonStyle _instance;

        /// <summary>
        /// The instance is cached without locking, and the brand is read only on the first call.
        /// Any brand other than Sellezo gets the Sk values.
        /// </summary>
        public static IGenericButtonStyle GetInstance() {
            if (_instance == null) {
                if (AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO) {
                    _instance = new SellezoStyles();
                }
                else {
                    _instance = new SkStyles();
                }
            }
            return _instance;
        }

        private class SkStyles : IGenericButtonStyle {
            /// <summary>
            /// Sk uses small corner radii for near-square buttons.
            /// </summary>
            public float CornerRadius => DeviceUtils.IsTablet ? 6 : 5;
            public int Height => DeviceUtils.IsTablet ? 50 : 45;
            public int PaddingBottom => 10;
            public int PaddingLeft => 10;
            public int PaddingRight => 10;
            public int PaddingTop => 10;
            public int StrokeWidth => 0;
        }

        private class SellezoStyles : IGenericButtonStyle {
            /// <summary>
            /// Sellezo uses a radius about half the height, for example 23 against 45, which gives
            /// pill-shaped buttons.
            /// </summary>
            public float CornerRadius => DeviceUtils.IsTablet ? 25 : 23;
            public int Height => DeviceUtils.IsTablet ? 50 : 45;
            public int PaddingBottom => 10;
            public int PaddingLeft => 10;
            public int PaddingRight => 10;
            public int PaddingTop => 10;
            public int StrokeWidth => DeviceUtils.IsTablet ? 2 : 1;
        }
    }
}
