/*
 * Reads and sets a TimePicker's time as a TimeSpan of hours and minutes. Seconds are dropped, so
 * 2:30:45 is set as 2:30.
 */
using System;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using global::Android.Widget;

namespace Cyrodor.UI.Android.API.Property
{
    public class TimePickerPropertyImp : DisposablePropertyImp<TimePicker>, ITimePickerPropertyImp
    {
        public TimeSpan Time
        {
            get => new TimeSpan(NativeView.Hour, NativeView.Minute, 0);
            set
            {
                NativeView.Hour = value.Hours;
                NativeView.Minute = value.Minutes;
            }
        }

        /// <summary>
        /// The action hears each time the user picks.
        /// </summary>
        public void SetTimeChangedAction(Action<TimeSpan> timeChangedAction)
        {
            // Each call adds another handler while earlier ones stay subscribed, so every action
            // passed so far hears each change.
            NativeView.TimeChanged += (sender, e) => timeChangedAction?.Invoke(new TimeSpan(e.HourOfDay, e.Minute, 0));
        }
    }
}
