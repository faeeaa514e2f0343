/*
 * Builds the My Karaoke screen as a single vertical collection that fills the view, with colors
 * and loading style from the My Karaoke theme, in the same layout as the home screen.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Controller;
using SyviRen.Core.Values.ColorGetters;
using SyviRen.Core.Values;

namespace SyviRen.Core.View
{
	public class MyKaraokeView : RetryView, IMyKaraokeView
	{
		/// <summary>
		/// Exposed for a controller to fill; it is null until CreateViewContent has run.
		/// </summary>
		public ICollectionElement CollectionElement { get; private set; }

		protected override void CreateViewContent()
		{
			var myKaraokeColors = MyKaraokeColors.GetInstance();
			this.View.BackgroundColor = myKaraokeColors.Background;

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

		protected override ILoadingBehaviourStyle LoaderStyle { get; } = MyKaraokeColors.GetInstance().LoadingStyle;
	}
}
