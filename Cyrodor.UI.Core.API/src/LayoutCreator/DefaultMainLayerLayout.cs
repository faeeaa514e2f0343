/*
 * Builds a default main-layer layout with a full-width header and a full-size content container.
 * The content sits below the header by a fixed top margin. AddToMainLayer puts both on the given
 * window.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.LayoutCreator
{
	public class DefaultMainLayerLayout : IMainLayerLayout
	{
		public HeaderElement Header { get; }
		public IUIElementContainer ViewContainer { get; }

		public DefaultMainLayerLayout()
		{
			this.Header = new HeaderElement("sample", "")
			{
				WidthMode = SizeMode.MatchParent,
				BackgroundColor = Color.FromRGBA(0f, 1f, 0f, 0.5f)
			};
			// The header's view is created here, before the header is added to any layer.
			this.Header.CreateView();

			this.ViewContainer = new UIElementAbsoluteContainer()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.MatchParent,
				MarginTop = 50
			};
		}

		public void AddToMainLayer(IUIForegroundWindow mainLayer)
		{
			mainLayer.AddChild(this.ViewContainer);
			// The header is added after the content container.
			mainLayer.AddChild(this.Header);
		}
	}
}
