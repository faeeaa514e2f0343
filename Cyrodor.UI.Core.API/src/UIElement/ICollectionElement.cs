using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Element scrolling through items given by a collection delegate.
    /// </summary>
    public interface ICollectionElement : IUIElement, ICollectionProperty
    {
    }
}
