/*
 * Connects a GestureRecognizerBase to an Android View by subscribing to the view's Touch event.
 * Each MotionEvent becomes a TouchEventType plus a point in dp, which is passed to DoTouch.
 * SetNativeView must run before RegisterTouchEvents for anything to be hooked. When the element is
 * not an INativeProperty wrapping a View, view stays null and register and unregister do nothing.
 * OnDispose unhooks the handler before dropping the view.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Cyrodor.UI.Android.API.Property;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Component;
using View = Android.Views.View;
using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Android.API.Component
{
    public class GestureRecognizerAndroid : GestureRecognizerBase
    {
        #region Var

        private View view;

        #endregion

        #region Override function

        protected override void OnDispose()
        {
            UnregisterTouchEvents();
            view = null;
        }

        protected override void RegisterTouchEvents()
        {
            if (view == null)
            {
                return;
            }

            view.Touch += OnTouchEvent;
        }

        protected override void SetNativeView(IUIElement element)
        {
            view = (element as INativeProperty)?.NativeElement as View;
        }

        protected override void UnregisterTouchEvents()
        {
            if (view == null)
            {
                return;
            }

            view.Touch -= OnTouchEvent;
        }

        #endregion

        #region Private Function

        private void ExecuteTouch(TouchEventType type, Point point)
        {
            //Values need to be rounded to the same expected value as the value stored in Core.
            var frame = new Rectangle(0,0,(float) Math.Round(AndroidUtils.ConvertPixelsToDp(view.Width)), (float) Math.Round(AndroidUtils.ConvertPixelsToDp(view.Height)));
            // The frame starts at 0,0 because the event coordinates are relative to the view
            // itself, so the result tells whether the finger is still over the view.
            DoTouch(type, point, frame.IsPointInside(point));
        }

        private void OnTouchEvent(object sender, View.TouchEventArgs e)
        {
            OnTouchListener(e.Event);
        }

        private void OnTouchListener(MotionEvent e)
        {
            // GetX and GetY are pixels relative to the view; converting them to dp puts them in
            // the same units as the Core frame.
            var point = new Point(AndroidUtils.ConvertPixelsToDp(e.GetX()), AndroidUtils.ConvertPixelsToDp(e.GetY()));
            // Any action value other than these four is ignored.
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // Down is always reported as inside, since the press began on this view. Up,
                    // Move and Cancel test the point against the view's bounds.
                    DoTouch(TouchEventType.TouchDown, point, true);
                    break;
                case MotionEventActions.Up:
                    ExecuteTouch(TouchEventType.TouchUp, point);
                    break;
                case MotionEventActions.Move:
                    ExecuteTouch(TouchEventType.TouchMoved, point);
                    break;
                case MotionEventActions.Cancel:
                    ExecuteTouch(TouchEventType.TouchCancelled, point);
                    break;
            }
        }

        #endregion
    }
}
