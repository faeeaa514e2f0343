using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Busy indicator element.
    /// </summary>
    public interface ILoaderElement : IUIElement, ILoaderStyle
    {
    }
}
