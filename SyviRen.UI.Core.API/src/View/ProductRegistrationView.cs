/*
 * Builds a load-style screen whose only content is a full-size black web view, and exposes it
 * through WebView so other code can drive it. The loader uses the WhiteLoaderOnBlackBackground
 * style.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Behavior.Style;
using SyviRen.UI.Core.API.Position;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.View
{
    public class ProductRegistrationView : LoadView,IProductRegistrationView
    {
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = LoadingStyle.WhiteLoaderOnBlackBackground;

        public IWebViewElement WebView { get; private set; }

        protected override void CreateViewContent()
        {
            // WebView is only assigned here, so it stays null until CreateViewContent has run.
            WebView = new WebViewElement
            {
                BackgroundColor = Colors.Black,
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
            };
            View.AddChild(WebView);
        }
    }
}
