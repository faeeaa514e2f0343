/*
 * Extends the media route (cast) button so callers can recolor its icon, and re-applies its route
 * selector each time the view is attached. Setting TintColor stores the color, then builds the
 * remote indicator drawable from the media router theme with that tint applied. OnAttachedToWindow
 * runs the base attach first, then briefly swaps the route selector for an empty one and back. The
 * stored color is the only state the class keeps.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.Core.Graphics.Drawable;
using AndroidX.MediaRouter.App;
using AndroidX.MediaRouter.Media;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.Chromecast.Android.API.Component
{
    public class CyrodorMediaRouteButton : MediaRouteButton
    {
        #region Attributes

        /// <summary>
        /// Last color assigned through TintColor; the getter returns it, and until a set it is
        /// Color's default value.
        /// </summary>
        private Color tintColor;

        #endregion

        #region Constructors

        public CyrodorMediaRouteButton(global::Android.Content.Context context) : base(context)
        {

        }

        public CyrodorMediaRouteButton(global::Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public CyrodorMediaRouteButton(global::Android.Content.Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {

        }

        protected CyrodorMediaRouteButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        #endregion

        #region Public Methods

        #region Properties

        public Color TintColor
        {
            set
            {
                tintColor = value;
                SetTint(tintColor);
            }

            get
            {
                return tintColor;
            }
        }

        #endregion

        #endregion

        #region Overriden Methods

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Runs after the base attach so the selector swap happens on a view that is already in
            // the window.
            FixButtonSkin();
        }

        #endregion

        #region Private Methods

        private void FixButtonSkin()
        {
            MediaRouteSelector routeSelector = RouteSelector;
            // Assigning a different, empty selector first means the next line hands the base class
            // a changed value, not the same selector it already holds.
            RouteSelector = new MediaRouteSelector.Builder().Build();
            RouteSelector = routeSelector;
        }

        private void SetTint(Color color)
        {
            // Wrapping the context in the media router theme makes the styled attribute lookup
            // below resolve to that theme's button drawables rather than the app theme's.
            var contextMediaRouter = new global::Android.Views.ContextThemeWrapper(Context, Resource.Style.Theme_MediaRouter);
            global::Android.Content.Res.TypedArray typedArray = contextMediaRouter.ObtainStyledAttributes(null, Resource.Styleable.MediaRouteButton, Resource.Attribute.mediaRouteButtonStyle, 0);
            var drawable = typedArray.GetDrawable(Resource.Styleable.MediaRouteButton_externalRouteEnabledDrawable);
            // The TypedArray is recycled right after the drawable is read; the drawable itself
            // stays in use below.
            typedArray.Recycle();
            DrawableCompat.SetTint(drawable, (int) color.ToNative());
            // Replaces the icon shown for external routes with the tinted drawable.
            SetRemoteIndicatorDrawable(drawable);

        }

        #endregion
    }
}
