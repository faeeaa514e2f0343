/*
 * Shows a page in a full-screen web view on white, with a gray loader on a white background, and
 * exposes the WebView so a controller can load the document into it.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Controller;
using SyviRen.Core.Values;

namespace SyviRen.Core.View
{
	public class LegalDocumentView : RetryView, ILegalDocumentView
	{
		public IWebViewElement WebView { get; private set; }

		protected override void CreateViewContent()
		{
			WebView = new WebViewElement
			{
				BackgroundColor = Colors.WhiteColor,
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.MatchParent
			};
			this.View.AddChild(WebView);
		}

		protected override ILoadingBehaviourStyle LoaderStyle { get; } = LoadingStyle.GrayLoaderOnWhiteBackground;
	}
}
