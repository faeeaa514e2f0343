/*
 * Builds a full-size player information screen with two parts: an upper area and a footer. The
 * upper area shows a square poster beside a centered title, a fixed "in the style of" caption and
 * the author. The footer is a row of four labeled columns for genre, key, duration and year. The
 * constructor calls two private factory methods that build these parts and, as a side effect,
 * assign the public text and image properties. It then joins the parts with a constraint set so
 * the upper area takes the height the footer leaves. Every color comes from the shared
 * PlayerInfoColors instance.
 */
using SyviRen.UI.Core.API.Values.ColorGetters.Player;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.View
{
    public sealed class PlayerInfoView : ConstraintContainer, IPlayerInfoContainer
    {
        /// <summary>
        /// Shared spacing value: the footer's left and right margins, the gap between the footer
        /// and the bottom edge, and the poster's offset from the left edge.
        /// </summary>
        const int SONG_INFO_MARGIN = 22;
        /// <summary>
        /// Used for both the width and the height of the poster, so it is always square.
        /// </summary>
        const int SONG_POSTER_SIZE = 95;

        /// <summary>
        /// Order matters here: both children must be added before the constraint set is cloned from
        /// this container, because the set then refers to upperElement and FooterElement.
        /// </summary>
        public PlayerInfoView()
        {
            var playerInfoColors = PlayerInfoColors.GetInstance();

            WidthMode = API.Property.Interface.SizeMode.MatchParent;
            HeightMode = API.Property.Interface.SizeMode.MatchParent;

            BackgroundColor = playerInfoColors.Background;

            // Its height mode is MatchConstraint, so its height comes from the constraint
            // connections below rather than from its content.
            var upperElement = new ConstraintContainer
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.MatchConstraint
            };

            AddChild(upperElement);

            // The song info block wraps its own height and centers vertically, so it sits in the
            // middle of whatever space upperElement receives.
            var songInfoUpper = CreateSongInfoUpperContainer();
            upperElement.AddChild(songInfoUpper);

            // The constraints below capture the object stored here now; assigning FooterElement
            // later does not update them.
            FooterElement = CreateSongInfoFooterContainer();
            AddChild(FooterElement);

            var set = new SCConstraintSet();
            set.Clone(this);
            set.ConstrainHeight(upperElement, -1);
            // The upper element runs from the top edge (null target) down to the footer's top. The
            // footer runs from the upper element's bottom to the bottom edge, offset by
            // SONG_INFO_MARGIN (22). The two mutual connections between them link the pair into
            // one vertical chain.
            set.Connect(upperElement, ConstraintSide.Top, null, ConstraintSide.Top, 0);
            set.Connect(upperElement, ConstraintSide.Bottom, FooterElement, ConstraintSide.Top, 0);
            set.Connect(FooterElement, ConstraintSide.Top, upperElement, ConstraintSide.Bottom, 0);
            set.Connect(FooterElement, ConstraintSide.Bottom, null, ConstraintSide.Bottom, SONG_INFO_MARGIN);
            // The cloned and edited set only affects layout once it is written back into this
            // container.
            set.ApplyTo(this);
        }

        /// <summary>
        /// This is the only property with a public setter. The rest are assigned once inside the
        /// factory methods and can only be read from outside.
        /// </summary>
        public IUIElementContainer FooterElement { get; set; }

        public ITextElement Author { get; private set; }

        public ITextElement Duration { get; private set; }

        public ITextElement Genre { get; private set; }

        public ITextElement Key { get; private set; }

        public IImageElement Poster { get; private set; }

        public ITextElement Title { get; private set; }

        public ITextElement Year { get; private set; }

        /// <summary>
        /// Builds four columns with the same structure. Each is a vertical stack with a normal
        /// 16-point label over a bold 20-point value, centered. Assigns Genre, Key, Duration and
        /// Year along the way, so it must run before callers read those properties.
        /// </summary>
        private IUIElementContainer CreateSongInfoFooterContainer()
        {
            var playerInfoColors = PlayerInfoColors.GetInstance();

            // The label text is fixed from resources. The matching value element below gets no
            // text, so callers fill it in after construction.
            var genreLabel = new TextElement
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                Font = Values.Fonts.NORMAL.WithSize(16),
                Text = Resources.Strings.Genre,
                TextAlignment = TextAlignment.Center,
                TextColor = playerInfoColors.GenreLabelText
            };

            Genre = new TextElement
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                Font = Values.Fonts.BOLD.WithSize(20),
                TextAlignment = TextAlignment.Center,
                TextColor = playerInfoColors.GenreText
            };

            // Each column takes WidthPercent 0.25. Four columns at 0.25 add up to 1.0, so they
            // share the row evenly. Adding a fifth column would mean changing these percentages.
            var genreContainer = new UIElementStackContainer
            {
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                WidthPercent = 0.25f,
                Orientation = API.Property.Interface.Orientation.Vertical
            };

            genreContainer.AddChild(genreLabel);
            genreContainer.AddChild(Genre);

            var keyLabel = new TextElement
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                Font = Values.Fonts.NORMAL.WithSize(16),
                Text = Resources.Strings.Key,
                TextColor = playerInfoColors.KeyLabelText,
                TextAlignment = TextAlignment.Center
            };

            Key = new TextElement
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                Font = Values.Fonts.BOLD.WithSize(20),
                TextColor = playerInfoColors.KeyText,
                TextAlignment = TextAlignment.Center
            };

            var keyContainer = new UIElementStackContainer
            {
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                WidthPercent = 0.25f,
                Orientation = API.Property.Interface.Orientation.Vertical
            };

            keyContainer.AddChild(keyLabel);
            keyContainer.AddChild(Key);

            var durationLabel = new TextElement
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                Font = Values.Fonts.NORMAL.WithSize(16),
                Text = Resources.Strings.Duration,
                TextColor = playerInfoColors.DurationLabelText,
                TextAlignment = TextAlignment.Center
            };

            Duration = new TextElement
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                Font = Values.Fonts.BOLD.WithSize(20),
                TextColor = playerInfoColors.DurationText,
                TextAlignment = TextAlignment.Center
            };

            var durationContainer = new UIElementStackContainer
            {
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                WidthPercent = 0.25f,
                Orientation = API.Property.Interface.Orientation.Vertical
            };

            durationContainer.AddChild(durationLabel);
            durationContainer.AddChild(Duration);

            var yearLabel = new TextElement
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                Font = Values.Fonts.NORMAL.WithSize(16),
                Text = Resources.Strings.Year,
                TextColor = playerInfoColors.YearLabelText,
                TextAlignment = TextAlignment.Center
            };

            Year = new TextElement
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                Font = Values.Fonts.BOLD.WithSize(20),
                TextColor = playerInfoColors.YearText,
                TextAlignment = TextAlignment.Center
            };

            var yearContainer = new UIElementStackContainer
            {
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                WidthPercent = 0.25f,
                Orientation = API.Property.Interface.Orientation.Vertical
            };

            yearContainer.AddChild(yearLabel);
            yearContainer.AddChild(Year);

            // Horizontal row that wraps its height. Columns appear left to right in the order they
            // are added below: genre, key, duration, year.
            var footerContainer = new UIElementStackContainer
            {
                Orientation = API.Property.Interface.Orientation.Horizontal,
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                MarginRight = SONG_INFO_MARGIN,
                MarginLeft = SONG_INFO_MARGIN
            };

            footerContainer.AddChild(genreContainer);
            footerContainer.AddChild(keyContainer);
            footerContainer.AddChild(durationContainer);
            footerContainer.AddChild(yearContainer);

            return footerContainer;
        }

        /// <summary>
        /// Lays out the poster at a fixed size on the left, with a text stack filling the remaining
        /// width on its right. Assigns Poster, Title and Author as a side effect.
        /// </summary>
        private IUIElementContainer CreateSongInfoUpperContainer()
        {
            var playerInfoColors = PlayerInfoColors.GetInstance();

            var songInfoContainer = new ConstraintContainer
            {
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                VerticalLayoutGravity = API.Property.Interface.LayoutGravity.Center
            };

            // Uses explicit pixel-style sizes instead of size modes, so the poster stays 95 by 95
            // whatever the text beside it needs.
            Poster = new ImageElement
            {
                Width = SONG_POSTER_SIZE,
                Height = SONG_POSTER_SIZE
            };

            Title = new TextElement
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                Font = Values.Fonts.BOLD.WithSize(26),
                TextAlignment = TextAlignment.Center,
                TextColor = playerInfoColors.TitleText
            };

            // This caption is not exposed as a property. Its text is fixed from resources, and
            // only Title and Author are filled in by callers.
            var ofStyle = new TextElement
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                Font = Values.Fonts.NORMAL.WithSize(14),
                TextAlignment = TextAlignment.Center,
                TextColor = playerInfoColors.InTheStyleOfText,
                Text = Resources.Strings.InTheStyleOf
            };

            Author = new TextElement
            {
                WidthMode = API.Property.Interface.SizeMode.MatchParent,
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                Font = Values.Fonts.SEMIBOLD.WithSize(20),
                TextAlignment = TextAlignment.Center,
                TextColor = playerInfoColors.AuthorText
            };

            // MatchConstraint width means the stack's width comes from its left and right
            // connections below, not from its content.
            var infoContainer = new UIElementStackContainer
            {
                HeightMode = API.Property.Interface.SizeMode.WrapContent,
                WidthMode = API.Property.Interface.SizeMode.MatchConstraint,
                VerticalLayoutGravity = API.Property.Interface.LayoutGravity.Center
            };

            infoContainer.AddChild(Title);
            infoContainer.AddChild(ofStyle);
            infoContainer.AddChild(Author);

            songInfoContainer.AddChild(Poster);
            songInfoContainer.AddChild(infoContainer);

            // Cloned after both children are added, so the set can reference Poster and
            // infoContainer.
            var set = new SCConstraintSet();
            set.Clone(songInfoContainer);
            set.ConstrainWidth(infoContainer, -1);
            // Horizontal layout example: the poster starts 22 from the left edge and is 95 wide.
            // The text stack starts 20 further right, at 22 + 95 + 20 = 137, and extends to the
            // right edge with no margin.
            set.Connect(Poster, ConstraintSide.Left, null, ConstraintSide.Left, SONG_INFO_MARGIN);
            set.Connect(infoContainer, ConstraintSide.Left, Poster, ConstraintSide.Right, 20);
            set.Connect(infoContainer, ConstraintSide.Right, null, ConstraintSide.Right, 0);
            // Writes the edited constraints back into songInfoContainer before it is returned to
            // the constructor.
            set.ApplyTo(songInfoContainer);

            return songInfoContainer;
        }
    }
}
