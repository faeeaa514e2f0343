/*
 * Maps the core ChainSpread value to the matching ConstraintLayout.LayoutParams chain style
 * integer. The mapping is one-to-one for Spread, Packed and SpreadInside.
 */
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Android.API.Extension
{
    public static class ChainSpreadExtension
    {
        /// <summary>
        /// Returns an int because ConstraintLayout chain styles are plain integer constants rather
        /// than an enum.
        /// </summary>
        public static int ToNative(this ChainSpread chainSpread)
        {
            switch (chainSpread)
            {
                case ChainSpread.Spread:
                    return global::AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.ChainSpread;
                case ChainSpread.Packed:
                    return global::AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.ChainPacked;
                case ChainSpread.SpreadInside:
                    return global::AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.ChainSpreadInside;
                case ChainSpread.Fill:
                    // Fill and unknown values both fall back to the plain spread style.
                    return global::AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.ChainSpread;
                default:
                    return global::AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.ChainSpread;

            }
        }
    }
}
