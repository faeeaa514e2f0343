/*
 * A day-of-week picker: a read-only immutable map from each day to an enabled flag, a callback
 * that receives the changed day, and ChangeDayOfWeekValue to set one day.
 */
using System;
using System.Collections.Immutable;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IDayOfWeekPickerProperty
    {
        IImmutableDictionary<DayOfWeek, bool> DaysOfWeekEnabled { get; }
        Action<DayOfWeek> OnDayOfWeekEnabledChanged { get; set; }

        void ChangeDayOfWeekValue(DayOfWeek dayOfWeek, bool enabled);
    }
}
