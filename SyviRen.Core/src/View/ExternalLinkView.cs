/*
 * Shows a web view that fills the whole screen on a dark gray background, with the subscription
 * color theme's loading style; the WebView property lets a controller drive the page.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Controller;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;

namespace SyviRen.Core.View
{
	public class ExternalLinkView : LoadView, IExternalLinkView
	{
		public IWebViewElement WebView { get; private set; }

		protected override void CreateViewContent()
		{
			WebView = new WebViewElement
			{
				BackgroundColor = Colors.GrayDark,
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.MatchParent
			};
			this.View.AddChild(WebView);
		}

		protected override ILoadingBehaviourStyle LoaderStyle { get; } = SubscriptionColors.GetInstance().LoadingStyle;

	}
}
