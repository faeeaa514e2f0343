using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Element showing web content.
    /// </summary>
    public interface IWebViewElement : IUIElement, IWebViewProperty
    {
    }
}
