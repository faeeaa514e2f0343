/*
 * Carries out image operations for an element whose native view is a CyrodorAsyncImageView. It
 * loads a drawable resource by name, runs an FFImageLoading task, cancels and clears loads, and
 * builds a blur transformation. Each method casts NativeElement to CyrodorAsyncImageView, so the
 * element must wrap one.
 */
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Work;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Property.Interface;
using FFImageLoading.Views;

namespace Cyrodor.UI.Android.API.Component
{
    public class ImageImp : IImageImplementor
    {
        #region IImageImplementor implementation

        public ITransformation Blur(int blurRadius)
        {
            return new BlurTransform(blurRadius);
        }

        public void Into(IImageElement imageElement, string resourceName)
        {
            var nativeView = (CyrodorAsyncImageView) imageElement.NativeElement;
            var resID = nativeView.Context.Resources.GetIdentifier(resourceName, "drawable",
                nativeView.Context.PackageName);
            // GetIdentifier returns 0 when the app package has no drawable with that name; in that
            // case the current image is left as it is.
            if (resID != 0)
            {
                var drawable = nativeView.Context.Resources.GetDrawable(resID, nativeView.Context.Theme);
                nativeView.SetImageDrawable(drawable);
            }
        }

        public void IntoAsync(IImageElement imageElement, TaskParameter currentTask)
        {
            var nativeView = (CyrodorAsyncImageView) imageElement.NativeElement;
            nativeView.LoadImage(currentTask);
        }

        public void RemoveFrom(IImageElement imageElement)
        {
            var nativeView = (CyrodorAsyncImageView) imageElement.NativeElement;
            nativeView.CancelImageLoadTask();
            // The pending task is cancelled first, and only then is the null-path load started
            // through the shared ImageService instance.
            ImageService.Instance.LoadFile(null).Into(nativeView);
        }

        public void RemovePrevious(IImageElement imageElement)
        {
            var nativeView = (CyrodorAsyncImageView) imageElement.NativeElement;
            // Clears the shown image only; unlike RemoveFrom, no load task is cancelled here.
            nativeView.SetImageBitmap(null);
            nativeView.SetImageDrawable(null);
        }

        #endregion
    }
}
