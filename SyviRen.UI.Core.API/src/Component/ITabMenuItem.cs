/*
 * One tab of a tab menu: CreateView builds it from a title and normal and pressed icons; Selected
 * sets state.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.Component
{
    public interface ITabMenuItem : IUIElementContainer
    {        
        bool Selected { get; set; }
        
        ITextElement Title { get; }
        
        void CreateView(
            string title, 
            string icon, 
            string iconPressed);
    }
}
