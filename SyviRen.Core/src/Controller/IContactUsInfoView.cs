/*
 * Declares a view holder exposing two read-only text elements, a contact link and a footer.
 */
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller
{
    public interface IContactUsInfoView : IViewHolder
    {
        ITextElement ContactUsLink { get; }
        ITextElement FooterView { get; }
    }
}
