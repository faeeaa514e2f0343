/*
 * Web view controls: load a URL or raw data, go back when history allows, and attach a navigation
 * handler.
 */
using Cyrodor.UI.Core.API.Component;

namespace Cyrodor.UI.Core.API.Property.Interface
{
	public interface IWebViewProperty
	{
        bool CanGoBack();
        void GoBack();
        void LoadData(string data);
        void LoadUrl(string url);
        void SetWebViewNavigation(IWebViewNavigation webViewNavigation);
	}
}
