/*
 * Loading view whose whole content is one full-size web view, exposed through WebView for other
 * code to fill, with a gray loader on a white background.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using SyviRen.UI.Core.API.Values;
namespace SyviRen.UI.Core.API.View
{
	public class CommunicationPreferencesView : LoadView, Controller.ICommunicationPreferencesView
	{
		public IWebViewElement WebView { get; private set; }

		protected override ILoadingBehaviourStyle LoaderStyle { get; } = LoadingStyle.GrayLoaderOnWhiteBackground;

		protected override void CreateViewContent()
		{
			// WebView stays null until CreateViewContent runs.
			WebView = new WebViewElement()
			{
				BackgroundColor = Colors.Black,
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.MatchParent
			};
			View.AddChild(WebView);
		}
	}
}
