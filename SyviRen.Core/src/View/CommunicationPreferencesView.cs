/*
 * Fills a loading view with a full-size black web view. WebView is exposed through the controller
 * interface so content can be loaded into it, and it is null until CreateViewContent runs.
 */
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.View;

public class CommunicationPreferencesView : LoadView, Controller.ICommunicationPreferencesView
{
    public IWebViewElement WebView { get; private set; }

    protected override ILoadingBehaviourStyle LoaderStyle { get; } = LoadingStyle.GrayLoaderOnWhiteBackground;

    protected override void CreateViewContent()
    {
        WebView = new WebViewElement
        {
            BackgroundColor = Colors.Black,
            WidthMode = SizeMode.MatchParent,
            HeightMode = SizeMode.MatchParent
        };

        View.AddChild(WebView);
    }
}
