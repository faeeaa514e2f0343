/*
 * Fills the header slot of the list base view with the same two-label banner as the all-artists
 * screen. A fixed-height row holds a bold size-14 caption above a bold size-18 query line, both
 * centred and clipped to one line. Unlike that screen, it builds no list or constraints of its
 * own: those come from ListBaseView, and this override only adds to HeaderContainer. Colors come
 * from the view-all entries of the SongListColors singleton.
 */
using SyviRen.UI.Core.API.Behavior;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Offset;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using SyviRen.UI.Core.Resources;
using SyviRen.UI.Core.API.Position;
using Cyrodor.UI.Core.API.Command;
using SyviRen.UI.Core.API.Input.Command;
using SyviRen.UI.Core.API.Adapter;
using SyviRen.UI.Core.API.Button.Behavior;

namespace SyviRen.UI.Core.API.View
{
    public class SearchViewAllSongView : ListBaseView, ISearchViewAllSongView
    {
        public ITextElement HeaderLabel { get; private set; }
        public ITextElement QueryTextLabel { get; private set; }

        /// <summary>
        /// HeaderLabel and QueryTextLabel stay null until this override has run, so their text can
        /// only be set after the header has been built.
        /// </summary>
        protected override void AddHeaderComponents() {
            var colors = SongListColors.GetInstance();

            var headerContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.MatchParent,
                Height = Dimensions.SEARCH_HEADER_HEIGHT,
                Orientation = Orientation.Horizontal,
                BackgroundColor = colors.ViewAllBackground
            };
            // Added to the base view's HeaderContainer rather than to View, so its position
            // relative to the list is decided by the base class.
            HeaderContainer.AddChild(headerContainer);

            var headerTextContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.WrapContent,
                Orientation = Orientation.Vertical,
                VerticalLayoutGravity = LayoutGravity.CenterVertical,
                PaddingLeft = 20
            };
            headerContainer.AddChild(headerTextContainer);

            HeaderLabel = new TextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.WrapContent,
                Font = Fonts.BOLD.WithSize(14),
                TextColor = colors.ViewAllHeaderText,
                TextAlignment = TextAlignment.Center,
                Lines = 1,
                LineBreak = LineBreak.Clip
            };
            headerTextContainer.AddChild(HeaderLabel);

            QueryTextLabel = new TextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.WrapContent,
                Font = Fonts.BOLD.WithSize(18),
                TextColor = colors.ViewAllQueryText,
                TextAlignment = TextAlignment.Center,
                Lines = 1,
                LineBreak = LineBreak.Clip
            };
            headerTextContainer.AddChild(QueryTextLabel);
        }
    }
}
