using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    /// <summary>
    /// Container placing its children by constraints.
    /// </summary>
    public interface IConstraintContainerElement : IUIElementContainer, IConstraintContainerProperty
    {
    }
}
