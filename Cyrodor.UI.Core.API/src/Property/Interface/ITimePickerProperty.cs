/*
 * Exposes the time selected in a time picker as a TimeSpan.
 */
using System;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface ITimePickerProperty
    {
        TimeSpan Time { get; set; }
    }
}
