/*
 * Wraps a CyrodorSeekBar: value, maximum, buffered position, enabled state and scrubber visibility
 * are read and written on the view itself, while three actions hear its events. OnElementSet
 * subscribes to the view's progress and tracking events. The handlers look up the action fields
 * when an event fires, so the three action setters can be called before or after it.
 */
using System;
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using global::Android.Widget;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Value, maximum and buffered position of a seek bar, and the actions for its changes and the
    /// user's drags.
    /// </summary>
    public class SeekBarPropertyImp : DisposablePropertyImp<CyrodorSeekBar>, ISeekBarPropertyImp
    {
        private Action<object, int, bool> onProgressChanged;
        private Action<object, int> onStartTracking;
        private Action<object, int> onStopTracking;
        private bool trackingTouch;

        public int BufferPosition
        {
            get => NativeView.SecondaryProgress;
            set => NativeView.SecondaryProgress = value;
        }

        public bool EnableTouch
        {
            get => NativeView.Enabled;
            set => NativeView.Enabled = value;
        }

        public int Max
        {
            get => NativeView.Max;
            set => NativeView.Max = value;
        }

        public bool ShowScrubber
        {
            get => NativeView.ShowScrubber;
            set => NativeView.ShowScrubber = value;
        }

        public int Value
        {
            get => NativeView.Progress;
            set => NativeView.Progress = value;
        }

        public bool IsTrackingTouch() => trackingTouch;

        public void SetProgressChangedAction(Action<object, int, bool> action) => onProgressChanged = action;

        public void SetStartTrackingTouchAction(Action<object, int> action) => onStartTracking = action;

        public void SetStopTrackingTouchAction(Action<object, int> action) => onStopTracking = action;

        protected override void OnElementSet()
        {
            base.OnElementSet();
            // Without a native view nothing is subscribed, and the actions never fire.
            if (NativeView == null)
            {
                return;
            }
            // Each handler passes the element, not the native view, as the sender. FromUser tells
            // user drags apart from changes made in code, such as setting Value.
            NativeView.ProgressChanged += (sender, e) => onProgressChanged?.Invoke(Element, e.Progress, e.FromUser);
            NativeView.StartTrackingTouch += (sender, e) =>
            {
                // trackingTouch is true from the start of a drag until it ends, and
                // IsTrackingTouch reports it.
                trackingTouch = true;
                onStartTracking?.Invoke(Element, e.SeekBar.Progress);
            };
            NativeView.StopTrackingTouch += (sender, e) =>
            {
                trackingTouch = false;
                onStopTracking?.Invoke(Element, e.SeekBar.Progress);
            };
        }
    }
}
