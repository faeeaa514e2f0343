using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Button showing an image, with a pressed image.
    /// </summary>
    public interface IImageButtonElement : IUIElement, IImageButtonStyle, IImageButtonProperty
    {
    }
}
