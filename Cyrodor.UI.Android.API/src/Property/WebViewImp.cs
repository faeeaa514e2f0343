/*
 * Forwards history, loading and navigation calls to an Android WebView; LoadData always sends the
 * string as HTML in UTF-8.
 */
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using global::Android.Webkit;

namespace Cyrodor.UI.Android.API.Property
{
    public class WebViewImp : DisposablePropertyImp<WebView>, IWebViewPropertyImp
    {
        public bool CanGoBack() => NativeView.CanGoBack();

        public void GoBack() => NativeView.GoBack();

        public void LoadData(string data) => NativeView.LoadData(data, "text/html", "utf-8");

        public void LoadUrl(string url) => NativeView.LoadUrl(url);

        /// <summary>
        /// The navigation is a WebViewClient on Android (see WebViewNavigation).
        /// </summary>
        public void SetWebViewNavigation(IWebViewNavigation webViewNavigation)
        {
            // The as cast passes null to SetWebViewClient when the navigation is not a
            // WebViewClient.
            NativeView.SetWebViewClient(webViewNavigation as WebViewClient);
        }
    }
}
