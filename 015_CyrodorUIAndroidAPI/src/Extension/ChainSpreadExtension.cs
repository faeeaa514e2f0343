using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Android.API.Extension
{
    /// <summary>
    /// Maps chain spread values to ConstraintLayout chain style constants.
    /// </summary>
    public static class ChainSpreadExtension
    {
        public static int ToNative(this ChainSpread chainSpread)
        {
            switch (chainSpread)
            {
                case ChainSpread.StartSpread:
                    return global::AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.ChainSpread;
                case ChainSpread.StartPack:
                    return global::AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.ChainPacked;
                case ChainSpread.EndSpread:
                    return global::AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.ChainSpreadInside;
                case ChainSpread.EndPack:
                    // EndPack and unknown values both fall back to the plain spread style.
                    return global::AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.ChainSpread;
                default:
                    return global::AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.ChainSpread;

            }
        }
    }
}
