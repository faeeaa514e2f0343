/*
 * Fills the view with one black web view that stretches to the parent in both directions and
 * exposes it through WebView; the loader is white on black to match.
 */
using SyviRen.Core.Controller;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.View
{
	public class ProductRegistrationView : LoadView, IProductRegistrationView
	{
		public IWebViewElement WebView { get; private set; }

		protected override void CreateViewContent()
		{
	        WebView = new WebViewElement
	        {
		        BackgroundColor = Colors.Black,
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
		        HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent
			};

	        View.AddChild(WebView);
		}

		protected override Cyrodor.UI.Core.API.Behavior.Style.ILoadingBehaviourStyle LoaderStyle { get; } = LoadingStyle.WhiteLoaderOnBlackBackground;
	}
}
