/*
 * Builds the artist search results screen from two stacked regions: a fixed-height header row and
 * a list with separators below it. The header holds a vertical stack of two bold, left-aligned
 * labels, centred vertically and inset 20 on the left. A constraint set then pins the header to
 * the top and stretches the list from the header's bottom to the view's bottom. Colours and the
 * loader style come from the artists colour getter instance.
 */
using SyviRen.Core.Controller;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.View
{
	/// <summary>
	/// Full list of artists matching a search, under a header showing a title and the query text.
	/// </summary>
	public class SearchViewAllArtistView : RetryView, ISearchViewAllArtistView
	{
		/// <summary>
		/// Rows are drawn with separators between them; this view adds no items itself.
		/// </summary>
		public IListElement ArtistListElement { get; private set; }
		public ITextElement HeaderLabel { get; private set; }
		/// <summary>
		/// Label text is not set in this view.
		/// </summary>
		public ITextElement QueryTextLabel { get; private set; }
		
		protected override void CreateViewContent()
		{
			ISearchViewAllArtistsColors colors = SearchViewAllArtistsColors.GetInstance();
			View.BackgroundColor = colors.Background;

			UIElementStackContainer header = new UIElementStackContainer
			{
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				Height = Dimensions.SEARCH_HEADER_HEIGHT,
				Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal,
				BackgroundColor = colors.HeaderBackground
			};
			View.AddChild(header);

			// Wraps its content height and centres vertically, so the two labels sit as one block
			// in the middle of the fixed-height header.
			UIElementStackContainer stackContainer = new UIElementStackContainer
			{
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
				Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Vertical,
				VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
				PaddingLeft = 20
			};
			header.AddChild(stackContainer);

			HeaderLabel = new TextElement
				{
					WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
					HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
					Font = Fonts.BOLD.WithSize(14),
					TextColor = colors.HeaderText,
					TextAlignment = TextAlignment.Left,
					Lines = 1,
					LineBreak = LineBreak.End
				};
			// Title and query are single line and truncated at the end, so long queries never grow
			// the fixed-height header.
			stackContainer.AddChild(HeaderLabel);

			QueryTextLabel = new TextElement
			{
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
				Font = Fonts.BOLD.WithSize(18),
				TextColor = colors.QueryText,
				TextAlignment = TextAlignment.Left,
				Lines = 1,
				LineBreak = LineBreak.End
			};
			stackContainer.AddChild(QueryTextLabel);

			ArtistListElement = new ListElement
			{
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				BackgroundColor = colors.ListBackground,
				AddSeparator = true,
				SeparatorColor = colors.ListSeparator
			};
			View.AddChild(ArtistListElement);

			// list bellow header and height matchconstraint
			SCConstraintSet constraints = new SCConstraintSet();
			// Connections below are collected in this set and take effect only at ApplyTo.
			constraints.Clone(View);
			// Fills the space between header and bottom, so the list scrolls instead of pushing
			// past the screen.
			constraints.ConstrainHeight(ArtistListElement, SCConstraintSet.MATCH_CONSTRAINT);

			constraints.Connect(header, ConstraintSide.Top, null, ConstraintSide.Top);
			// Top to header bottom plus bottom to parent bottom gives the list a height equal to
			// the view height minus the header height.
			constraints.Connect(ArtistListElement, ConstraintSide.Top, header, ConstraintSide.Bottom);
			constraints.Connect(ArtistListElement, ConstraintSide.Bottom, null, ConstraintSide.Bottom);
			constraints.ApplyTo(View);
		}

		/// <summary>
		/// The initializer runs when the view is constructed, so the style is read once per view
		/// instance.
		/// </summary>
		protected override Cyrodor.UI.Core.API.Behavior.Style.ILoadingBehaviourStyle LoaderStyle { get; } = SearchViewAllArtistsColors.GetInstance().LoadingStyle;
	}
}
