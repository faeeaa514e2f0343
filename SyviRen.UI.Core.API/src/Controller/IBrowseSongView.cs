/*
 * Extends the song list view holder with read-only access to a gradient container, a list logo
 * image and a list title text.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IBrowseSongView : ISongListBaseView
    {
        IUIElementContainer GradientContainer
        {
            get;
        }

        IImageElement ListLogo
        {
            get;
        }

        ITextElement ListTitle
        {
            get;
        }
    }
}
