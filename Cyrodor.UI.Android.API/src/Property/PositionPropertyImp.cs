/*
 * Exposes a native view's position in dp while the view itself works in pixels: each getter
 * converts the view's current pixel position to dp, and each setter converts dp to pixels before
 * applying it.
 */
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// X and Y in dp, set on the view as pixels.
    /// </summary>
    public class PositionPropertyImp : DisposablePropertyImp<View>, IPositionPropertyImp
    {
        public float X
        {
            // GetX counts the view's translation as well as its layout position.
            get => NativeView.GetX().ConvertPixelsToDp();
            set => NativeView.SetX(value.ConvertDpToPixels());
        }

        public float Y
        {
            get => NativeView.GetY().ConvertPixelsToDp();
            set => NativeView.SetY(value.ConvertDpToPixels());
        }
    }
}
