using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    /// <summary>
    /// Element holding child elements.
    /// </summary>
    public interface IUIElementContainer : IUIElement, IContainerProperty
    {
    }
}
