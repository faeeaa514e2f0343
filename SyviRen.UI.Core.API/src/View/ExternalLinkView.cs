/*
 * Shows external web content in a single web view that fills the page, inside a loading view whose
 * loader is styled from the subscription colors.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.View
{
    public class ExternalLinkView : LoadView, IExternalLinkView
    {
        public IWebViewElement WebView { get; private set; }

        /// <summary>
        /// Read once per instance at construction; LoadView uses it to build the loading overlay
        /// right after CreateViewContent returns.
        /// </summary>
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = SubscriptionColors.GetInstance().LoadingStyle;

        protected override void CreateViewContent()
        {
            WebView = new WebViewElement
            {
                BackgroundColor = Colors.GrayDark,
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT
            };

            View.AddChild(WebView);
        }
    }
}
