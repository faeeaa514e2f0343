/*
 * Builds the home screen as one vertical collection that fills the view, on the home theme's
 * background and with the home theme's loading style.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Controller;
using SyviRen.Core.Values.ColorGetters;
using SyviRen.Core.Values;

namespace SyviRen.Core.View
{
	public class HomeView : RetryView, IHomeView
	{
		/// <summary>
		/// Exposed so a controller can fill the collection; it stays null until CreateViewContent
		/// has run.
		/// </summary>
		public ICollectionElement CollectionElement { get; private set; }

		protected override void CreateViewContent()
		{
			var homeColors = HomeColors.GetInstance();
			this.View.BackgroundColor = homeColors.Background;

			// Create home collection element
			this.CollectionElement = new CollectionElement
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.MatchParent,
				CollectionType = CollectionType.ListVertical,
				PaddingBottom = 20,
				HasStableIds = true,
			};

			this.View.AddChild(this.CollectionElement);
		}

		protected override ILoadingBehaviourStyle LoaderStyle { get; } = HomeColors.GetInstance().LoadingStyle;
	}
}
