/*
 * Extends a UI container with typed access to the player info parts. It holds text elements for
 * the song details, an image element for the poster, and a nested footer container.
 */
namespace SyviRen.Core.View
{
    using Cyrodor.UI.Core.API.UIElement;
    using Cyrodor.UI.Core.API.UIElement.Container;

    public interface IPlayerInfoContainer : IUIElementContainer {
        ITextElement Author { get; }
        ITextElement Duration { get; }
        IUIElementContainer FooterElement { get; }
        ITextElement Genre { get; }
        ITextElement Key { get; }
        IImageElement Poster { get; }
        ITextElement Title { get; }
        ITextElement Year { get; }
    }
}
