/*
 * Screen holding a single web view for communication preferences.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface ICommunicationPreferencesView : IViewHolder
    {
        IWebViewElement WebView { get; }
    }
}
