using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Element showing one styled text.
    /// </summary>
    public interface ITextElement : IUIElement, ITextStyle, ITextProperty, IAttributedTextProperty
    {
    }
}
