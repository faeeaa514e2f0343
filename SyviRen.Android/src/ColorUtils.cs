/*
 * Builds the color state list for white buttons: the plain white color when enabled, and the
 * pressed white color when disabled, pressed or focused.
 */
using Android.Content.Res;

using SyviRen.Core.Values;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Android
{
    public static class ColorUtils
    {
        public static ColorStateList GetWhiteButtonColorStateList()
        {
            ColorStateListWrapper colorStateListWrapper = new ColorStateListWrapper();
            colorStateListWrapper.SetColorForState((int) Colors.WhiteColor.ToNative(), new int[] { global::Android.Resource.Attribute.StateEnabled });
            // A negative state attribute means the state is absent, so this entry matches a
            // disabled button.
            colorStateListWrapper.SetColorForState((int) Colors.WhitePressedColor.ToNative(), new int[] { -global::Android.Resource.Attribute.StateEnabled });
            colorStateListWrapper.SetColorForState((int) Colors.WhitePressedColor.ToNative(), new int[] { global::Android.Resource.Attribute.StatePressed });
            colorStateListWrapper.SetColorForState((int) Colors.WhitePressedColor.ToNative(), new int[] { global::Android.Resource.Attribute.StateFocused });
            return colorStateListWrapper.ColorStateList;
        }
    }
}
