/*
 * Maps an image element's abstract operations onto its native ImageView: clearing the image and
 * turning each ContentMode into an ImageView scale type. Both methods cast NativeElement to
 * ImageView, so the element must wrap one.
 */
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Android.API.Component
{
    public class ImageElementImp : IImageElementImplementor
    {
        #region IImageElementImplementor implementation

        public void EmptyImageView(IImageElement imageElement)
        {
            var nativeView = (ImageView) imageElement.NativeElement;
            // Clears both the bitmap and the drawable source, leaving the view empty.
            nativeView.SetImageBitmap(null);
            nativeView.SetImageDrawable(null);
        }

        public void SetContentMode(IImageElement imageElement, ContentMode contentMode)
        {
            var nativeElement = (ImageView) imageElement.NativeElement;
            // A ContentMode not listed here leaves the current scale type.
            switch (contentMode)
            {
                case ContentMode.AspectFit:
                    nativeElement.SetScaleType(ImageView.ScaleType.FitCenter);
                    break;
                case ContentMode.AspectFill:
                    nativeElement.SetScaleType(ImageView.ScaleType.CenterCrop);
                    break;
                case ContentMode.Fill:
                    nativeElement.SetScaleType(ImageView.ScaleType.FitXy);
                    break;
                case ContentMode.Center:
                    // CenterInside only shrinks an image larger than the view; a smaller image
                    // stays at its own size, centred.
                    nativeElement.SetScaleType(ImageView.ScaleType.CenterInside);
                    break;
                case ContentMode.TopLeft:
                    // The Matrix scale type with an identity matrix draws the image unscaled from
                    // the top-left corner, cropped by the view bounds.
                    nativeElement.SetScaleType(ImageView.ScaleType.Matrix);
                    nativeElement.ImageMatrix = new global::Android.Graphics.Matrix();
                    break;
            }
        }

        #endregion
    }
}
