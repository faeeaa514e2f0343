/*
 * Keeps one FrameLayout as the app's content and moves it into each activity the activity service
 * reports, including one already present at construction. Layers are full-size children added in
 * order, so later layers draw over earlier ones. Dispose stops following activities and empties
 * and releases the frame.
 */
using System;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using global::Android.Views;
using global::Android.Widget;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property.Container
{
    /// <summary>
    /// The window of the app: a frame filling the current activity, holding the layers one above
    /// the other in the order they were added.
    /// </summary>
    public class UIMainWindowImp : IUIMainWindowImp
    {
        private readonly IActivityService activityService;
        private FrameLayout root;
        private Color backgroundColor;

        public UIMainWindowImp(AndroidApplicationContext context, IActivityService activityService)
        {
            this.activityService = activityService;
            root = new FrameLayout(context);
            // Subscribed first, then applied to the current activity, so both a present and a
            // later activity get the frame.
            activityService.OnActivitySetEvent += OnActivitySet;
            if (activityService.Activity != null)
            {
                OnActivitySet(this, activityService.Activity);
            }
        }

        public IDisposable NativeWindow => root;

        public Color BackgroundColor
        {
            get => backgroundColor;
            set
            {
                backgroundColor = value;
                root.SetBackgroundColor(value.ToNative());
            }
        }

        public void AddLayer(IUIForegroundWindow layer)
        {
            var view = (View) layer.NativeElement;
            (view.Parent as ViewGroup)?.RemoveView(view);
            // Detaching first lets a layer be added again: it moves to the top instead of failing
            // for already having a parent.
            root.AddView(view, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public void RemoveLayer(IUIForegroundWindow layer)
        {
            root.RemoveView((View) layer.NativeElement);
        }

        public void Dispose()
        {
            activityService.OnActivitySetEvent -= OnActivitySet;
            root?.RemoveAllViews();
            root?.Dispose();
            root = null;
        }

        private void OnActivitySet(object sender, global::Android.App.Activity activity)
        {
            // The root check covers a call after Dispose; a null activity leaves the frame where
            // it is.
            if (activity == null || root == null)
            {
                return;
            }
            (root.Parent as ViewGroup)?.RemoveView(root);
            // The frame is taken from its previous activity first, since a view can have only one
            // parent; its layers come along unchanged.
            activity.SetContentView(root);
        }
    }
}
