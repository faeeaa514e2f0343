/*
 * Element that displays an Image, with a content mode controlling the fit.
 */
using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    public interface IImageElement : IUIElement
    {
        ContentMode ContentMode { get; set; }
        Image Image { get; set; }
    }
}
