/*
 * Builds the all-artists search result screen. A fixed-height header row holds two centred
 * single-line labels, a header caption above the query text, and a list with separators sits below
 * it. A constraint set pins the header to the top of the root view and stretches the list from the
 * header's bottom to the root's bottom. Colors and the loading style come from the
 * SearchViewAllArtistsColors singleton, and retry handling comes from RetryView.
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
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.Resources;
using SyviRen.UI.Core.API.Position;
using Cyrodor.UI.Core.API.Command;
using SyviRen.UI.Core.API.Input.Command;
using SyviRen.UI.Core.API.Adapter;
using SyviRen.UI.Core.API.Button.Behavior;

namespace SyviRen.UI.Core.API.View
{
    public class SearchViewAllArtistView : RetryView, ISearchViewAllArtistView
    {
        /// <summary>
        /// Evaluated once per instance at construction, so a later reassignment of the singleton's
        /// LoadingStyle does not reach a view that is already built.
        /// </summary>
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = SearchViewAllArtistsColors.GetInstance().LoadingStyle;
        public IListElement ArtistListElement { get; private set; }
        public ITextElement HeaderLabel { get; private set; }
        public ITextElement QueryTextLabel { get; private set; }

        protected override void CreateViewContent()
        {
            var colors = SearchViewAllArtistsColors.GetInstance();

            View.BackgroundColor = colors.Background;

            // Height is fixed at SEARCH_HEADER_HEIGHT, so each label below is held to one clipped
            // line to fit.
            var headerContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.MatchParent,
                Height = Dimensions.SEARCH_HEADER_HEIGHT,
                Orientation = Orientation.Horizontal,
                BackgroundColor = colors.HeaderBackground
            };
            View.AddChild(headerContainer);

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
                TextColor = colors.HeaderText,
                TextAlignment = TextAlignment.Center,
                Lines = 1,
                LineBreak = LineBreak.Clip
            };
            // HeaderLabel ends up above QueryTextLabel because the vertical stack is filled in
            // this order.
            headerTextContainer.AddChild(HeaderLabel);

            QueryTextLabel = new TextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.WrapContent,
                Font = Fonts.BOLD.WithSize(18),
                TextColor = colors.QueryText,
                TextAlignment = TextAlignment.Center,
                Lines = 1,
                LineBreak = LineBreak.Clip
            };
            headerTextContainer.AddChild(QueryTextLabel);

            // No height is set here; the list's vertical extent comes from the constraints below.
            ArtistListElement = new ListElement{
                WidthMode = SizeMode.MatchParent,
                BackgroundColor = colors.ListBackground,
                AddSeparator = true,
                SeparatorColor = colors.ListSeparator
            };
            View.AddChild(ArtistListElement);

            // Cloning View first keeps the constraints already on it. The new connections are
            // added to them and only take effect at ApplyTo.
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(View);

            constraintSet.ConstrainHeight(ArtistListElement, -1);

            constraintSet.Connect(headerContainer, ConstraintSide.Top, null, ConstraintSide.Top);
            constraintSet.Connect(ArtistListElement, ConstraintSide.Top, headerContainer, ConstraintSide.Bottom);
            constraintSet.Connect(ArtistListElement, ConstraintSide.Bottom, null, ConstraintSide.Bottom);

            constraintSet.ApplyTo(View);
        }
    }
}
