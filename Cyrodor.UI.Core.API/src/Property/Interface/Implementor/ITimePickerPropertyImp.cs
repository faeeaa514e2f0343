/*
 * Implementor side of a time picker, adding a callback that receives a TimeSpan.
 */
using System;

namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    public interface ITimePickerPropertyImp : ITimePickerProperty, IPropertyImplementor
    {
        void SetTimeChangedAction(Action<TimeSpan> action);
    }
}
