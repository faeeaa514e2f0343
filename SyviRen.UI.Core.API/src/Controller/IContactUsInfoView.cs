/*
 * Contact screen with a footer text and a contact link text element.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IContactUsInfoView : IViewHolder
    {
        ITextElement FooterView { get; }
        ITextElement ContactUsLink { get; }
    }
}
