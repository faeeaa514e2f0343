/*
 * Displays a legal document in a full-size white web view, in a retry view with a gray loader on a
 * white background.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.View
{
    public class LegalDocumentView : RetryView, ILegalDocumentView
    {
        public IWebViewElement WebView { get; private set; }

        protected override ILoadingBehaviourStyle LoaderStyle { get; } = LoadingStyle.GrayLoaderOnWhiteBackground;

        protected override void CreateViewContent()
        {
            WebView = new WebViewElement
            {
                BackgroundColor = Colors.WhiteColor,
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT
            };
            // The web view is added here, before LoadView adds its loading container, so the
            // loader becomes the later child.
            View.AddChild(WebView);
        }
    }
}
