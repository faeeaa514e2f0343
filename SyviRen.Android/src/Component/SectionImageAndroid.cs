/*
 * Draws a square image across the top of a view group. The bitmap comes from a URL loaded through
 * FFImageLoading; failing that, from a named drawable resource; failing that, a flat rectangle is
 * painted in the loading colour. OnMeasure sizes the square from the width, Draw picks the first
 * available source under imageLock, and LoadImage swaps in a finished bitmap only if it is still
 * the latest load. On Up, ImageAction fires when both the Down and Up Y positions lie within the
 * square's vertical range. Subclasses reuse the measured rectangle, the click test and BaseDraw to
 * add their own content.
 */
using System;
using FFImageLoading;
using FFImageLoading.Drawables;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using SyviRen.Core.Component;
using SyviRen.Core.Values.ColorGetters.Component;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Rectangle = Cyrodor.UI.Core.API.Structure.Rectangle;
using Paint = Android.Graphics.Paint;

namespace SyviRen.Android.Component
{
    public class SectionImageAndroid : ViewGroup, ISectionImageProperty
    {
        /// <summary>
        /// Shared by every instance; its colour is set once in the static constructor.
        /// </summary>
        private static readonly Paint IMAGE_LOADING_PAINT;
        private readonly Context context;
        private readonly object imageLock = new object();
        private readonly IUIThreadQueue uiThread = ServiceLocator.GetService<IUIThreadQueue>();
        /// <summary>
        /// The most recent load; a finished load whose task no longer matches this is dropped, so a
        /// slow earlier URL cannot replace a newer one.
        /// </summary>
        private Task<SelfDisposingBitmapDrawable> currentLoaderTask;
        private SelfDisposingBitmapDrawable imageDrawable;
        private string imageResource;
        private Drawable imageResourceDrawable;
        private string imageUrl;
        /// <summary>
        /// Set first in Dispose so pending loads and posted redraws stop touching the view.
        /// </summary>
        private bool isDisposed;
        protected Rectangle ImageDestinationRect;
        protected int ImageWidth;
        /// <summary>
        /// -1 means no Down is recorded, both initially and after Cancel; with a non-negative top
        /// edge it fails the range check in TouchesAreInside, so a stray Up fires nothing.
        /// </summary>
        private float touchDownY = -1;

        public SectionImageAndroid(Context context) : base(context)
        {
            Touch += OnTouch;
            this.context = context;
        }

        public Action ImageAction { get; set; }

        public string ImageResource
        {
            get => imageResource;
            set
            {
                if (imageResource != value)
                {
                    imageResource = value;
                    var resources = ServiceLocator.GetService<AndroidApplicationContext>().Resources;
                    // GetIdentifier returns 0 when no drawable of that name exists; the null
                    // drawable then lets Draw fall back to the loading rectangle.
                    var resourceId = context.Resources.GetIdentifier(imageResource, "drawable", context.PackageName);
                    // From Lollipop the overload taking a theme is used, here with no theme.
                    imageResourceDrawable = resourceId == 0
                        ? null
                        : Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop
                            ? resources.GetDrawable(resourceId, null)
                            : resources.GetDrawable(resourceId);
                }
            }
        }

        public string ImageUrl
        {
            get => imageUrl;
            set
            {
                if (imageUrl != value)
                {
                    imageUrl = value;

                    // Clearing the old bitmap under the lock makes Draw show the resource or
                    // placeholder until the new URL finishes loading.
                    lock (imageLock)
                    {
                        imageDrawable = null;
                    }

                    LoadImage(value);
                }
            }
        }

        public override void Draw(Canvas canvas)
        {
            canvas.Save();

            var loadUrlImage = false;

            lock (imageLock)
            {
                try
                {
                    // The bitmap is stretched from its full size into the destination square,
                    // inset on the right by the right padding.
                    if (imageDrawable is BitmapDrawable {Bitmap: { } image})
                    {
                        canvas.DrawBitmap(image, new global::Android.Graphics.Rect(0, 0, image.Width, image.Height),
                            new global::Android.Graphics.Rect((int)ImageDestinationRect.Left,
                                (int)ImageDestinationRect.Top,
                                (int)ImageDestinationRect.Right - PaddingRight,
                                (int)ImageDestinationRect.Bottom), null);
                    }
                    else if (imageResourceDrawable != null)
                    {
                        imageResourceDrawable.SetBounds((int)ImageDestinationRect.Left,
                            (int)ImageDestinationRect.Top,
                            (int)ImageDestinationRect.Right - PaddingRight,
                            (int)ImageDestinationRect.Bottom);
                        imageResourceDrawable.Draw(canvas);
                    }
                    else
                    {
                        canvas.DrawRect(
                            new global::Android.Graphics.Rect((int)ImageDestinationRect.Left,
                                (int)ImageDestinationRect.Top, (int)ImageDestinationRect.Right,
                                (int)ImageDestinationRect.Bottom), IMAGE_LOADING_PAINT);
                    }
                }
                catch
                {
                    // Any failure while drawing discards the bitmap, paints the placeholder
                    // instead and flags a reload of the current URL.
                    imageDrawable = null;
                    canvas.DrawRect(new global::Android.Graphics.Rect((int)ImageDestinationRect.Left,
                            (int)ImageDestinationRect.Top,
                            (int)ImageDestinationRect.Right,
                            (int)ImageDestinationRect.Bottom),
                        IMAGE_LOADING_PAINT);

                    loadUrlImage = true;
                }
            }

            // The reload runs after the lock is released; LoadImage takes the same lock itself.
            if (loadUrlImage)
            {
                LoadImage(imageUrl);
            }
        }

        protected virtual void HandleClick(float downY, float upY)
        {
            if (ImageAction != null && TouchesAreInside(downY, upY, ImageDestinationRect.Top, ImageDestinationRect.Bottom))
            {
                ImageAction();
            }
        }

        /// <summary>
        /// Exposes ViewGroup.Draw, which Draw in this class does not call, so subclasses can still
        /// draw their child views.
        /// </summary>
        protected void BaseDraw(Canvas canvas)
        {
            base.Draw(canvas);
        }

        protected override void Dispose(bool disposing)
        {
            // Touch is unsubscribed only on an explicit dispose; the image and ImageAction are
            // cleared either way.
            isDisposed = true;
            lock (imageLock)
            {
                imageDrawable = null;
            }
            if (disposing)
            {
                Touch -= OnTouch;
            }
            ImageAction = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// No children are placed here; the subclass overrides this to position its own child.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // The spec sizes are taken whatever the measure mode.
            var w = MeasureSpec.GetSize(widthMeasureSpec);
            var h = MeasureSpec.GetSize(heightMeasureSpec);

            SetMeasuredDimension(w, h);

            // The image is a square as wide as the content width: a measured width of 300 with
            // padding 10 on each side gives ImageWidth 280, placed at the left and top padding.
            ImageWidth = MeasuredWidth - PaddingLeft - PaddingRight;
            ImageDestinationRect = new Rectangle(PaddingLeft, PaddingTop,
                ImageWidth + PaddingLeft, ImageWidth + PaddingTop);
        }

        protected bool TouchesAreInside(float downY, float upY, float topY, float bottomY)
        {
            // Bounds are inclusive at both ends: with top 10 and bottom 290, Down at 50 and Up at
            // 300 returns false.
            return downY >= topY && downY <= bottomY && upY >= topY && upY <= bottomY;
        }

        static SectionImageAndroid()
        {
            ISwimlaneColors colors = SwimlaneColors.GetInstance();
            IMAGE_LOADING_PAINT = new Paint { Color = colors.ImageLoading.ToNative() };
        }

        private void InvalidateImage()
        {
            // Posted redraws can arrive after disposal, so they are ignored then.
            if (!isDisposed)
            {
                Invalidate();
            }
        }

        private async void LoadImage(string url)
        {
            Task<SelfDisposingBitmapDrawable> loaderTask = null;
            lock (imageLock)
            {
                // Clearing first means a load for an earlier URL no longer matches when it
                // completes; the posted redraw shows the fallback meanwhile.
                currentLoaderTask = null;
                uiThread.Post(InvalidateImage);

                // A null URL only clears the current load, leaving the resource or placeholder.
                if (url != null)
                {
                    loaderTask = ImageService.Instance.LoadUrl(url).AsBitmapDrawableAsync();
                    currentLoaderTask = loaderTask;
                }
            }

            if (loaderTask != null)
                try
                {
                    var bitmapDrawable = await loaderTask;
                    lock (imageLock)
                    {
                        // Only the latest load for a live view is kept, and the redraw goes
                        // through the UI thread queue.
                        if (!isDisposed && currentLoaderTask == loaderTask)
                        {
                            imageDrawable = bitmapDrawable;
                            uiThread.Post(InvalidateImage);
                        }
                    }
                }
                catch (Exception)
                {
                    // A failed load clears the URL, so a later reload from Draw passes null and
                    // only redraws.
                    imageUrl = null;
                }
        }

        private void OnTouch(object sender, TouchEventArgs touchEventArgs)
        {
            switch (touchEventArgs.Event.Action)
            {
                case MotionEventActions.Up:
                    // Up is checked against the stored Down position; HandleClick decides which
                    // region the pair must fall in.
                    HandleClick(touchDownY, touchEventArgs.Event.GetY());
                    break;
                case MotionEventActions.Down:
                    touchDownY = touchEventArgs.Event.GetY();
                    break;
                case MotionEventActions.Cancel:
                    touchDownY = -1;
                    break;
            }
        }
    }
}
