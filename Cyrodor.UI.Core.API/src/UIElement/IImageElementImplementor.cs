/*
 * Platform helpers that set an image element's content mode or empty it.
 */
namespace Cyrodor.UI.Core.API.UIElement
{
    public interface IImageElementImplementor
    {
        void SetContentMode(IImageElement imageElement, ContentMode contentMode);
        void EmptyImageView(IImageElement imageElement);
    }
}
