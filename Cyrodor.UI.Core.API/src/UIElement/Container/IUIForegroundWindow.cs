using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    /// <summary>
    /// Full-window layer placed on the main window.
    /// </summary>
    public interface IUIForegroundWindow : IUIElementContainer, IUIForegroundWindowProperty
    {
    }
}
