/*
 * Settings for a foreground window: status bar hiding and click pass-through behavior.
 */
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IUIForegroundWindowProperty
    {
        bool HideStatusBar { get; set; }
		ClickPassThrough ClickPassThrough { get; set; }

    }
}
