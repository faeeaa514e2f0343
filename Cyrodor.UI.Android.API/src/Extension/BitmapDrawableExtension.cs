using Android.Graphics.Drawables;
using FFImageLoading;
using FFImageLoading.Drawables;
using System;
using System.Threading.Tasks;
using Logs = Cyrodor.UI.Core.API.Logging.Logs;

namespace Cyrodor.UI.Android.API.Extension
{
    /// <summary>
    /// Loads images from local or web URIs into self-disposing drawables.
    /// </summary>
    public static class BitmapDrawableExtension
    {
        /// <summary>
        /// Load and set the picture of an Uri from a local storage or URL onto a Bitmap drawable
        /// with provision to do work (resize, crop or border) on the bitmap after the image finish loading through onBitmapLoadedAction
        /// </summary>
        /// <param name="bitmapDrawable">Bitmap drawable that hold bitmap and manage the memory taken by Bitmap seamlessly.
        /// Set as null if it new load else it will attempt to avoid disposed bitmap</param>
        /// <param name="uri">Local storage(Drawables/Photos) or http/https based resource uri </param>
        /// <param name="onBitmapLoadedAction">Listener method call once after image is loaded successfully 
        /// to help perform operation like crop, resize or ImageBorder on the loaded Bitmap before set as drawable</param>
        public static async Task<SelfDisposingBitmapDrawable> LoadFromUri(this SelfDisposingBitmapDrawable bitmapDrawable, string uri, Action<BitmapDrawable> onBitmapLoadedAction)
        {
            // Marks the old drawable as no longer displayed so the loader can release its bitmap.
            // A failure here is only logged, so the new load still runs.
            try
            {
                bitmapDrawable?.SetNoLongerDisplayed();
                bitmapDrawable = null;
            }
            catch (Exception ex)
            {
                Logs.Error("Bitmap Drawable Extension SetNoLongerDisplayed exception : " + ex.Message, "cyrodor_ui_core");
            }

            try
            {
                // On failure, the drawable stays null and the method returns null.
                bitmapDrawable = await ImageService.Instance.LoadUrl(uri).AsBitmapDrawableAsync();

            }
            catch (Exception e)
            {
                Logs.Debug(e.Message, "cyrodor_ui_core");
                // On out-of-memory, clears the image cache and forces a full collection so that
                // later loads have room.
                if (e.InnerException is OutOfMemoryException)
                {
                    ImageService.Instance.InvalidateMemoryCache();
                    System.GC.Collect(System.GC.MaxGeneration, System.GCCollectionMode.Forced);
                }
            }

            if (bitmapDrawable != null)
            {
                try
                {
                    // Errors in the callback are logged and the loaded drawable is still returned.
                    onBitmapLoadedAction?.Invoke(bitmapDrawable);
                }
                catch (Exception ex)
                {
                    Logs.Error("Bitmap Drawable Extension onBitmapLoaded exception : " + ex.Message, "cyrodor_ui_core");
                }
            }
            return bitmapDrawable;
        }
    }
}
