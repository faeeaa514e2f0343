/*
 * Builds a full-size player information panel with two parts: an upper block showing a poster next
 * to a title, an "in the style of" caption and an author, and a footer row of four labelled
 * columns for genre, key, duration and year. The constructor builds both parts through the two
 * factory methods, which also set the value elements exposed by the properties. It then uses a
 * constraint set to put the upper block at the top and pin the footer near the bottom. Callers
 * fill the value elements through the properties, while the labels take fixed text from resource
 * strings.
 */
using System;

using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Player;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.View
{
	public sealed class PlayerInfoView : ConstraintContainer, IPlayerInfoContainer
	{
		/// <summary>
		/// Reused as the poster's left offset, the footer's left and right margins and the footer's
		/// gap from the bottom edge.
		/// </summary>
		private const Int32 SONG_INFO_MARGIN = 22;
		/// <summary>
		/// The poster is square: this value is both its width and its height.
		/// </summary>
		private const Int32 SONG_POSTER_SIZE = 95;

		public PlayerInfoView()
		{
			IPlayerInfoColors colors = PlayerInfoColors.GetInstance();

			WidthMode = SizeMode.MatchParent;
			HeightMode = SizeMode.MatchParent;
			BackgroundColor = colors.Background;

			// Created with a fixed height, but the constraint set below changes it to WRAP, so it
			// takes the height of the upper block it holds.
			ConstraintContainer container = new ConstraintContainer()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Fix,
			};
			AddChild(container);

			// The upper block goes inside the inner container, but the footer is a direct child of
			// this view, so one constraint set can link the inner container and the footer as
			// siblings.
			IUIElementContainer upperContainer = CreateSongInfoUpperContainer();
			container.AddChild(upperContainer);
			FooterElement = CreateSongInfoFooterContainer();
			AddChild(FooterElement);
			// The set starts from this view's layout, is edited by the calls below, and only takes
			// effect at ApplyTo. Because of that, both children are added before it is built.
			SCConstraintSet constraintSet = new SCConstraintSet();
			constraintSet.Clone(this);
			constraintSet.ConstrainHeight(container, SCConstraintSet.WRAP);

			constraintSet.Connect(container, ConstraintSide.Top, null, ConstraintSide.Top, 0);
			// Linking the container's bottom to the footer's top, and the footer's top back to the
			// container's bottom, ties the two together so the footer follows the upper block.
			constraintSet.Connect(container, ConstraintSide.Bottom, FooterElement, ConstraintSide.Top, 0);

			constraintSet.Connect(FooterElement, ConstraintSide.Top, container, ConstraintSide.Bottom, 0);
			// Keeps the footer's bottom edge SONG_INFO_MARGIN (22) away from the bottom edge of
			// this view.
			constraintSet.Connect(FooterElement, ConstraintSide.Bottom, null, ConstraintSide.Bottom, SONG_INFO_MARGIN);

			constraintSet.ApplyTo(this);
		}

		public ITextElement Author { get; private set; }

		public ITextElement Duration { get; private set; }

		/// <summary>
		/// Unlike the other properties it has a public setter. Assigning a new value later only
		/// changes the reference; it does not add the new element to the view or re-apply the
		/// constraints.
		/// </summary>
		public IUIElementContainer FooterElement { get; set; }

		public ITextElement Genre { get; private set; }

		public ITextElement Key { get; private set; }

		public IImageElement Poster { get; private set; }

		public ITextElement Title { get; private set; }

		public ITextElement Year { get; private set; }

		/// <summary>
		/// Builds four columns of the same shape. In each, a label (normal font, size 16) sits
		/// above its value element (bold, size 20), and the method assigns that value element to
		/// Genre, Key, Duration or Year. Those properties stay null until this method has run.
		/// </summary>
		private IUIElementContainer CreateSongInfoFooterContainer()
		{
			IPlayerInfoColors colors = PlayerInfoColors.GetInstance();

			TextElement labelGenre = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Font = Fonts.NORMAL.WithSize(16),
				Text = Resources.Strings.Genre,
				TextAlignment = TextAlignment.Center,
				TextColor = colors.GenreLabelText,
			};

			Genre = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Font = Fonts.BOLD.WithSize(20),
				TextAlignment = TextAlignment.Center,
				TextColor = colors.GenreText,
			};

			UIElementStackContainer containerGenre = new UIElementStackContainer()
			{
				HeightMode = SizeMode.Wrap,
				WidthPercent = ((Single)1) / 4,
				Orientation = Orientation.Vertical,
			};
			containerGenre.AddChild(labelGenre);
			containerGenre.AddChild(Genre);

			TextElement labelKey = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Font = Fonts.NORMAL.WithSize(16),
				Text = Resources.Strings.Key,
				TextColor = colors.KeyLabelText,
				TextAlignment = TextAlignment.Center,
			};

			Key = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Font = Fonts.BOLD.WithSize(20),
				TextColor = colors.KeyText,
				TextAlignment = TextAlignment.Center,
			};

			UIElementStackContainer containerKey = new UIElementStackContainer()
			{
				HeightMode = SizeMode.Wrap,
				WidthPercent = ((Single)1) / 4,
				Orientation = Orientation.Vertical,
			};
			containerKey.AddChild(labelKey);
			containerKey.AddChild(Key);

			TextElement labelDuration = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Font = Fonts.NORMAL.WithSize(16),
				Text = Resources.Strings.Duration,
				TextColor = colors.DurationLabelText,
				TextAlignment = TextAlignment.Center,
			};

			Duration = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Font = Fonts.BOLD.WithSize(20),
				TextColor = colors.DurationText,
				TextAlignment = TextAlignment.Center,
			};

			UIElementStackContainer containerDuration = new UIElementStackContainer()
			{
				HeightMode = SizeMode.Wrap,
				WidthPercent = ((Single)1) / 4,
				Orientation = Orientation.Vertical,
			};
			containerDuration.AddChild(labelDuration);
			containerDuration.AddChild(Duration);

			TextElement labelYear = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Font = Fonts.NORMAL.WithSize(16),
				Text = Resources.Strings.Year,
				TextColor = colors.YearLabelText,
				TextAlignment = TextAlignment.Center,
			};

			Year = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Font = Fonts.BOLD.WithSize(20),
				TextColor = colors.YearText,
				TextAlignment = TextAlignment.Center,
			};

			UIElementStackContainer containerYear = new UIElementStackContainer()
			{
				HeightMode = SizeMode.Wrap,
				WidthPercent = ((Single)1) / 4,
				Orientation = Orientation.Vertical,
			};
			containerYear.AddChild(labelYear);
			containerYear.AddChild(Year);

			// Lays the columns out left to right in the order genre, key, duration, year, inside
			// 22-unit margins on both sides.
			UIElementStackContainer container = new UIElementStackContainer()
			{
				Orientation = Orientation.Horizontal,
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				MarginRight = SONG_INFO_MARGIN,
				MarginLeft = SONG_INFO_MARGIN,
			};
			container.AddChild(containerGenre);
			container.AddChild(containerKey);
			container.AddChild(containerDuration);
			container.AddChild(containerYear);

			return container;
		}

		/// <summary>
		/// Places the poster SONG_INFO_MARGIN from the left edge and the text stack 20 units to its
		/// right, reaching to the right edge. It also assigns Poster, Title and Author.
		/// </summary>
		private IUIElementContainer CreateSongInfoUpperContainer()
		{
			IPlayerInfoColors colors = PlayerInfoColors.GetInstance();

			ConstraintContainer container = new ConstraintContainer()
			{
				HeightMode = SizeMode.Wrap,
				WidthMode = SizeMode.MatchParent,
				VerticalLayoutGravity = LayoutGravity.Center,
			};

			Poster = new ImageElement()
			{
				Width = SONG_POSTER_SIZE,
				Height = SONG_POSTER_SIZE,
			};

			Title = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Font = Fonts.BOLD.WithSize(26),
				TextAlignment = TextAlignment.Center,
				TextColor = colors.TitleText,
			};

			TextElement labelInTheStyleOf = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Font = Fonts.NORMAL.WithSize(14),
				TextAlignment = TextAlignment.Center,
				TextColor = colors.InTheStyleOfText,
				Text = Resources.Strings.InTheStyleOf,
			};

			Author = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Font = Fonts.SEMIBOLD.WithSize(20),
				TextAlignment = TextAlignment.Center,
				TextColor = colors.AuthorText,
			};

			UIElementStackContainer elementsContainer = new UIElementStackContainer()
			{
				HeightMode = SizeMode.Wrap,
				WidthMode = SizeMode.Fix,
				VerticalLayoutGravity = LayoutGravity.Center,
			};

			elementsContainer.AddChild(Title);
			elementsContainer.AddChild(labelInTheStyleOf);
			elementsContainer.AddChild(Author);

			container.AddChild(Poster);
			container.AddChild(elementsContainer);

			SCConstraintSet constraintSet = new SCConstraintSet();
			constraintSet.Clone(container);
			constraintSet.ConstrainWidth(elementsContainer, SCConstraintSet.WRAP);

			constraintSet.Connect(Poster, ConstraintSide.Left, null, ConstraintSide.Left, SONG_INFO_MARGIN);
			// 20 is the gap between the poster's right edge and the text column.
			constraintSet.Connect(elementsContainer, ConstraintSide.Left, Poster, ConstraintSide.Right, 20);
			constraintSet.Connect(elementsContainer, ConstraintSide.Right, null, ConstraintSide.Right, 0);

			constraintSet.ApplyTo(container);
			return container;
		}
	}
}
