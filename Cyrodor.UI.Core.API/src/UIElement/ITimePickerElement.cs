/*
 * Time picker element exposing the selected time and an event that carries the new TimeSpan.
 */
using System;

using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.UIElement
{
    public interface ITimePickerElement: IUIElement, Property.Interface.ITimePickerProperty
    {
        event EventHandler<TimeSpan> OnTimeChanged;
    }
}
