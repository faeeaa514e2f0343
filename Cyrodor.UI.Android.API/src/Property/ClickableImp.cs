/*
 * Routes the native view's Click event to up to two stored actions, one without arguments and one
 * given the element and the event args. The handler is attached once, on the first SetClickAction
 * call, and detached on Dispose.
 */
using System;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Clicks of the native view reach the element's click action; EnableClick makes the view
    /// clickable or not.
    /// </summary>
    public class ClickableImp : DisposablePropertyImp<View>, IClickablePropertyImp
    {
        private Action clickAction;
        private Action<IUIElement, EventArgs> clickActionWithArgs;
        private bool subscribed;

        public bool EnableClick
        {
            get => NativeView.Clickable;
            set => NativeView.Clickable = value;
        }

        public void SetClickAction(Action action)
        {
            clickAction = action;
            // Setting again replaces the action; Subscribe keeps to one handler, so a click never
            // runs an action twice.
            Subscribe();
        }

        public void SetClickAction(Action<IUIElement, EventArgs> action)
        {
            clickActionWithArgs = action;
            Subscribe();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooking needs the view still present; the flag and actions are cleared either
                // way.
                if (subscribed && NativeView != null)
                {
                    NativeView.Click -= OnClick;
                }
                subscribed = false;
                clickAction = null;
                clickActionWithArgs = null;
            }
            base.Dispose(disposing);
        }

        private void Subscribe()
        {
            if (subscribed)
            {
                return;
            }
            NativeView.Click += OnClick;
            subscribed = true;
        }

        private void OnClick(object sender, EventArgs e)
        {
            // Both actions run when both are set, the plain one first; Element is passed as null
            // when it is not an IUIElement.
            clickAction?.Invoke();
            clickActionWithArgs?.Invoke(Element as IUIElement, e);
        }
    }
}
