using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Text input element.
    /// </summary>
    public interface IEditTextElement : IUIElement, IEditTextStyle, IEditTextProperty
    {
    }
}
