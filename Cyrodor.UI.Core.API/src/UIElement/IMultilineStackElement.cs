using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Container flowing its children over several lines.
    /// </summary>
    public interface IMultilineStackElement : Container.IUIElementContainer, IMultilineStackProperty
    {
    }
}
