using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// On/off switch element.
    /// </summary>
    public interface IToggleElement : IUIElement, IToggleStyle, IToggleProperty
    {
    }
}
