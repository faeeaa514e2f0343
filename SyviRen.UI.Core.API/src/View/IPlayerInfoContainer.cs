/*
 * Container that exposes the player info elements: a poster image, text elements for title,
 * author, duration, genre, key and year, and a footer container.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.View
{
    public interface IPlayerInfoContainer : IUIElementContainer
    {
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
