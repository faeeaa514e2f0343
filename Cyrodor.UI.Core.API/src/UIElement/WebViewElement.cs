/*
 * WebViewElement adds web content to the base element through one web view property implementor,
 * which it creates after the base constructor has set up the native element and the standard
 * implementors. Navigation, loading and the navigation callback all forward to that implementor,
 * which is disposed before the base cleanup runs.
 */
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class WebViewElement : UIElement, IWebViewElement
    {
        private IWebViewPropertyImp webViewImp;

        public WebViewElement()
        {
            // This runs after the parameterless base constructor, so the element already has its
            // native object and its default style when the web implementor is created.
            webViewImp = PropertyImplementorFactory.Instance.MakeProperty<IWebViewPropertyImp>(this);
        }

        public bool CanGoBack()
        {
            return webViewImp.CanGoBack();
        }

        public void GoBack()
        {
            webViewImp.GoBack();
        }

        public void LoadData(string data)
        {
            webViewImp.LoadData(data);
        }

        public void LoadUrl(string url)
        {
            webViewImp.LoadUrl(url);
        }

        public void SetWebViewNavigation(IWebViewNavigation webViewNavigation)
        {
            webViewImp.SetWebViewNavigation(webViewNavigation);
        }

        /// <summary>
        /// The web implementor is released first, and the base class then removes the element and
        /// disposes the native object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                webViewImp?.Dispose();
                webViewImp = null;
            }

            base.Dispose(disposing);
        }
    }
}
