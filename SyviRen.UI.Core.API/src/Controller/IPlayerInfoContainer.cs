/*
 * A UI container that exposes read-only child elements for showing one item's details. It has text
 * elements for author, duration, genre, key, title and year, plus a poster image, an inner
 * container and a footer container.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.Controller 
{
    public interface IPlayerInfoContainer : IUIElementContainer
    {
        ITextElement Author
        {
            get;
        }

        IUIElementContainer Container
        {
            get;
        }
    
        ITextElement Duration
        {
            get;
        }

        IUIElementContainer FooterElement
        {
            get;
        }
    
        ITextElement Genre
        {
            get;
        }
    
        ITextElement Key
        {
            get;
        }
        
        IImageElement Poster
        {
            get;
        }
    
        ITextElement Title
        {
            get;
        }

        ITextElement Year
        {
            get;
        }
    }
}
