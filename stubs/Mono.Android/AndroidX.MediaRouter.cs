// Stand-in for AndroidX MediaRouter (AndroidX.MediaRouter) and DrawableCompat: there is no Android SDK and no network
// to scan here; the routes are those a host or a test hands over.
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
                // A null category is added like any other here; AndroidX rejects a null category
                // with an IllegalArgumentException.
                if (!categories.Contains(category)) categories.Add(category);
                return this;
            }

            public MediaRouteSelector Build() => new MediaRouteSelector(categories.ToArray());
        }
    }

    /// <summary>
    /// The routes to the devices on the network. There is no network scan here: a host or a test
    /// hands each device over as a route (<see cref="AddRoute"/>, <see cref="RemoveRoute"/>), and
    /// the callbacks whose selector matches it are told; an active scan reports the routes already there.
    /// </summary>
    public sealed class MediaRouter : Java.Lang.Object
    {
        public const int CallbackFlagPerformActiveScan = 1;

        private static readonly MediaRouter instance = new MediaRouter();

        private readonly List<(MediaRouteSelector Selector, Callback Callback)> callbacks = new List<(MediaRouteSelector, Callback)>();

        public static MediaRouter GetInstance(Context context) => instance;

        public IList<RouteInfo> Routes { get; } = new List<RouteInfo>();

        public void AddCallback(MediaRouteSelector selector, Callback callback, int flags)
        {
            RemoveCallback(callback);
            callbacks.Add((selector, callback));
            if ((flags & CallbackFlagPerformActiveScan) != 0)
            {
                foreach (var route in new List<RouteInfo>(Routes))
                {
                    if (route.MatchesSelector(selector)) callback.OnRouteAdded(this, route);
                }
            }
        }

        public void RemoveCallback(Callback callback) => callbacks.RemoveAll(entry => entry.Callback == callback);

        /// <summary>A device comes onto the network.</summary>
        public void AddRoute(RouteInfo route)
        {
            Routes.Add(route);
            Tell(route, callback => callback.OnRouteAdded(this, route));
        }

        /// <summary>A device leaves the network.</summary>
        public void RemoveRoute(RouteInfo route)
        {
            if (Routes.Remove(route)) Tell(route, callback => callback.OnRouteRemoved(this, route));
        }

        private void Tell(RouteInfo route, Action<Callback> call)
        {
            foreach (var entry in callbacks.ToArray())
            {
                if (route.MatchesSelector(entry.Selector)) call(entry.Callback);
            }
        }

        public class RouteInfo : Java.Lang.Object
        {
            private readonly List<string> controlCategories;

            /// <summary>
            /// Anyone can build a route here; in AndroidX this constructor is not public and routes
            /// come only from route providers.
            /// </summary>
            public RouteInfo(string id, string name, params string[] controlCategories)
            {
                Id = id;
                Name = name;
                this.controlCategories = new List<string>(controlCategories);
            }

            public string Id { get; }
            public string Name { get; }

            public bool SupportsControlCategory(string category) => controlCategories.Contains(category);

            public bool MatchesSelector(MediaRouteSelector selector)
            {
                foreach (var category in selector.ControlCategories)
                {
                    if (SupportsControlCategory(category)) return true;
                }
                return false;
            }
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

        /// <summary>
        /// Only stores the drawable for a test to read; AndroidX draws it as the button's remote
        /// indicator.
        /// </summary>
        public void SetRemoteIndicatorDrawable(Drawable drawable) => RemoteIndicatorDrawable = drawable;

        public new virtual void OnAttachedToWindow() { }
    }
}

namespace AndroidX.Core.Graphics.Drawable
{
    public static class DrawableCompat
    {
        /// <summary>
        /// A null drawable is passed over here, whereas AndroidX calls setTint on it and so fails
        /// with a null pointer exception.
        /// </summary>
        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) => drawable?.SetTint(tint);
    }
}
