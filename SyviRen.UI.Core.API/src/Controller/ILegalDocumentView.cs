/*
 * Screen holding a single web view for a legal document.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface ILegalDocumentView : IViewHolder
    {
        IWebViewElement WebView { get; }
    }
}
