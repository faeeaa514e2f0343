/*
 * Describes a seek bar's value, maximum, buffer position, touch and scrubber settings, and lets
 * callers register callbacks for progress changes and for the start and stop of touch tracking.
 */
using System;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface ISeekBarProperty
    {
        int BufferPosition { get; set; }
        bool EnableTouch { get; set; }
        int Max { get; set; }
        bool ShowScrubber { get; set; }
        int Value { get; set; }

        bool IsTrackingTouch();
        void SetProgressChangedAction(Action<object, int, bool> onProgressChangedAction);
        void SetStartTrackingTouchAction(Action<object, int> onStartTrackingAction);
        void SetStopTrackingTouchAction(Action<object, int> onStopTrackingAction);
    }
}
