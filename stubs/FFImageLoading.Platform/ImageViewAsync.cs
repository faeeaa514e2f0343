// Stand-in for the Android side of FFImageLoading (image views and drawables): the library is not served on NuGet.
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using FFImageLoading.Drawables;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace FFImageLoading.Views
{
    /// <summary>An image view that images are loaded into; it remembers the load that fills it.</summary>
    public class ImageViewAsync : Android.Widget.ImageView
    {
        public ImageViewAsync(Context context) : base(context) { }
        public ImageViewAsync(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public IScheduledWork ImageLoaderTask { get; internal set; }
    }
}

namespace FFImageLoading.Drawables
{
    /// <summary>A loaded image: the bytes that were read and a bitmap standing for them (nothing is decoded or drawn).</summary>
    public class SelfDisposingBitmapDrawable : BitmapDrawable
    {
        public SelfDisposingBitmapDrawable(string path, byte[] data) : base(Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888))
        {
            Path = path;
            Data = data;
        }

        public string Path { get; }
        public byte[] Data { get; }
        public bool IsDisplayed { get; private set; }

        public void SetIsDisplayed(bool isDisplayed) => IsDisplayed = isDisplayed;
        public void SetNoLongerDisplayed() => IsDisplayed = false;
    }
}

namespace FFImageLoading
{
    public static class TaskParameterExtensions
    {
        /// <summary>Runs the load, then sets the image on the view on its looper; returns the work.</summary>
        public static IScheduledWork Into(this TaskParameter parameters, ImageViewAsync imageView)
        {
            imageView.ImageLoaderTask = parameters;
            if (string.IsNullOrEmpty(parameters.Path))
            {
                imageView.SetImageDrawable(null);
                return parameters;
            }
            parameters.Success(() => imageView.Post(() =>
            {
                if (!parameters.IsCancelled && imageView.ImageLoaderTask == parameters)
                {
                    imageView.SetImageDrawable(new SelfDisposingBitmapDrawable(parameters.Path, parameters.Data));
                }
            }));
            parameters.Preload();
            return parameters;
        }

        public static async Task<SelfDisposingBitmapDrawable> AsBitmapDrawableAsync(this TaskParameter parameters)
        {
            Exception error = null;
            parameters.Error(e => error = e);
            await parameters.RunAsync().ConfigureAwait(false);
            if (error != null)
            {
                throw error;
            }
            return new SelfDisposingBitmapDrawable(parameters.Path, parameters.Data);
        }
    }
}
