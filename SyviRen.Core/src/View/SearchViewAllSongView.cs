/*
 * Builds only the header of the song search results screen; the list itself comes from the list
 * base view. Inside the base view's header container it adds a fixed-height horizontal row holding
 * a vertical stack of a small bold title and a larger bold query label, both single-line and
 * truncated at the end. Colours come from the song list colour getter's view-all entries.
 */
using SyviRen.Core.Controller;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.View
{
	/// <summary>
	/// Full list of songs matching a search; only the header differs from the base list view.
	/// </summary>
	public class SearchViewAllSongView : ListBaseView, ISearchViewAllSongView
	{
		public ITextElement HeaderLabel { get; private set; }
		public ITextElement QueryTextLabel { get; private set; }

		/// <summary>
		/// Called by the list base view to fill its header container with the title and query
		/// labels.
		/// </summary>
		protected override void AddHeaderComponents()
		{
			// Read once per call; this one instance supplies the background and both text colours.
			ISongListColors colors = SongListColors.GetInstance();

			UIElementStackContainer header = new UIElementStackContainer
			{
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				Height = Dimensions.SEARCH_HEADER_HEIGHT,
				Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal,
				BackgroundColor = colors.ViewAllBackground
			};
			HeaderContainer.AddChild(header);

			// Inset 20 on the left and centred vertically, the same layout as the artist search
			// header.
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
				TextColor = colors.ViewAllHeaderText,
				TextAlignment = TextAlignment.Left,
				Lines = 1,
				LineBreak = LineBreak.End
			};
			stackContainer.AddChild(HeaderLabel);

			// Size 18 against the title's 14 makes the query the more prominent line.
			QueryTextLabel = new TextElement
			{
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
				Font = Fonts.BOLD.WithSize(18),
				TextColor = colors.ViewAllQueryText,
				TextAlignment = TextAlignment.Left,
				Lines = 1,
				LineBreak = LineBreak.End
			};
			stackContainer.AddChild(QueryTextLabel);
		}
	}
}
