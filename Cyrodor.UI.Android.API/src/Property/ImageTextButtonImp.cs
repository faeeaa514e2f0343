using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// A button with text and images: the images as for an image button, with the text placed on a
    /// side of them.
    /// </summary>
    public class ImageTextButtonImp : ImageButtonImp, IImageTextButtonPropertyImp
    {
        public int PaddingImageText { get; set; }

        public TextPosition TextPosition { get; set; }
    }
}
