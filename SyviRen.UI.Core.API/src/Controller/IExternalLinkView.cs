/*
 * Screen holding a single web view for an external link.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IExternalLinkView : IViewHolder
    {
        IWebViewElement WebView { get; }
    }
}
