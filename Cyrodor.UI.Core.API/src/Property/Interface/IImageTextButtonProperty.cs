/*
 * A button with normal and pressed images, integer padding between image and text, and a text
 * position.
 */
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IImageTextButtonProperty
    {
        string Image { get; set; }
        string ImagePressed { get; set; }
        int PaddingImageText { get; set; }
        TextPosition TextPosition { get; set; }
    }
}
