// Stand-in for AndroidX MediaRouter (AndroidX.MediaRouter) and DrawableCompat: there is no Android SDK and no network route here.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.MediaRouter.Media
{
    public sealed class MediaRouteSelector : Java.Lang.Object
    {
        private MediaRouteSelector(IList<string> controlCategories) { ControlCategories = controlCategories; }

        public IList<string> ControlCategories { get; }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly List<string> categories = new List<string>();

            public Builder AddControlCategory(string category)
            {
                if (!categories.Contains(category)) categories.Add(category);
                return this;
            }

            public MediaRouteSelector Build() => new MediaRouteSelector(categories.ToArray());
        }
    }

    /// <summary>
    /// No route is ever found: there is no network device here.
    /// </summary>
    public sealed class MediaRouter : Java.Lang.Object
    {
        public const int CallbackFlagPerformActiveScan = 1;

        private static readonly MediaRouter instance = new MediaRouter();

        public static MediaRouter GetInstance(Context context) => instance;

        public IList<RouteInfo> Routes { get; } = new List<RouteInfo>();

        public void AddCallback(MediaRouteSelector selector, Callback callback, int flags) { }

        public void RemoveCallback(Callback callback) { }

        public class RouteInfo : Java.Lang.Object
        {
            public string Id { get; set; }
            public string Name { get; set; }
        }

        public abstract class Callback : Java.Lang.Object
        {
            public virtual void OnRouteAdded(MediaRouter router, RouteInfo route) { }
            public virtual void OnRouteChanged(MediaRouter router, RouteInfo route) { }
            public virtual void OnRouteRemoved(MediaRouter router, RouteInfo route) { }
            public virtual void OnRouteSelected(MediaRouter router, RouteInfo route, int reason) { }
        }
    }
}

namespace AndroidX.MediaRouter.App
{
    public class MediaRouteButton : View
    {
        public MediaRouteButton(Context context) : base(context) { }
        public MediaRouteButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public MediaRouteButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected MediaRouteButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public AndroidX.MediaRouter.Media.MediaRouteSelector RouteSelector { get; set; }

        public Drawable RemoteIndicatorDrawable { get; private set; }

        public void SetRemoteIndicatorDrawable(Drawable drawable) => RemoteIndicatorDrawable = drawable;

        public new virtual void OnAttachedToWindow() { }
    }
}

namespace AndroidX.Core.Graphics.Drawable
{
    public static class DrawableCompat
    {
        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) => drawable?.SetTint(tint);
    }
}
