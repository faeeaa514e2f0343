/*
 * Screen holding a single web view for product registration.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IProductRegistrationView : IViewHolder
	{
		IWebViewElement WebView { get; }
	}

}
