/*
 * Declares a view holder whose only member is a read-only web view element.
 */
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller
{
    public interface IProductRegistrationView : IViewHolder
    {
        IWebViewElement WebView { get; }
    }
}
