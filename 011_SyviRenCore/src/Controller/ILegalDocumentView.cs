using Cyrodor.UI.Core.API.View;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Screen that shows a legal document in a web view.
    /// </summary>
    public interface ILegalDocumentView : IViewHolder
    {
        IWebViewElement WebView { get; }
    }
}
