/*
 * Builds a search screen: a padded top bar holding a text field and a clear icon, and below it a
 * list container holding an empty-state panel and the loader. Constraint sets then pin the bar to
 * the top and stretch the list from the bar's bottom to the view's bottom. Inside the empty panel
 * they stack a picture, a bold heading and a subtext, centered and anchored at the panel's bottom.
 * A brand check picks the empty-state picture and whether the filter font is replaced. The
 * elements are exposed as properties so other code can fill the labels and react to input.
 */
using Communication.Galaxie;
using SyviRen.Core.Constants;
using SyviRen.Core.Controller;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using SyviRen.Core.Component;
namespace SyviRen.Core.View
{
	public class SearchView : RetryView, ISearchView
	{
		/// <summary>
		/// Used on all four sides of the top bar and as side padding of the empty-state group.
		/// </summary>
		private const int PADDING = 20;
		/// <summary>
		/// Caps the subtext width: 300 on tablets, 250 otherwise, read once when the type is
		/// initialized.
		/// </summary>
		private static readonly int MAX_WIDTH = DeviceUtils.IsTablet ? 300 : 250;

		public IImageElement BackgroundImage { get; private set; }
		public IImageElement ClearButton { get; private set; }
		public ITextElement EmptyListBoldText { get; set; }
		public IUIElementContainer EmptyListContainer { get; private set; }
		public ITextElement EmptyListText { get; private set; }
		public IEditTextElement FilterText { get; private set; }
		public Component.IListResultContainer ListContainer { get; private set; }

		protected override void CreateViewContent()
		{
			// Only the SELLEZO brand keeps the default filter font and uses SearchImage; other
			// brands get a semibold filter font and SearchImageSk.
			bool canUpdate = AppType.Brand == AppBrand.SELLEZO;
			ISearchColors colors = SearchColors.GetInstance();

			View.BackgroundColor = colors.Background;
			// Wrap height keeps the bar only as tall as its field plus padding, so the list
			// constraints below give the rest of the screen to results.
			UIElementAbsoluteContainer container = new UIElementAbsoluteContainer
			{
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
				VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Start,
				PaddingTop = PADDING,
				PaddingBottom = PADDING,
				PaddingLeft = PADDING,
				PaddingRight = PADDING
			};
			View.AddChild(container);

			UIElementStackContainer stackContainer = new UIElementStackContainer
			{
				Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal,
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
				HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
				BackgroundColor = colors.TextContainerBackground
			};
			container.AddChild(stackContainer);

			FilterText = new EditTextElement
			{
				Hint = Strings.SearchHint,
				TextColor = colors.FilterText,
				BorderColor = colors.FilterBorder,
				BackgroundColor = colors.FilterBackground,
				VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
				HintColor = colors.FilterHint,
				HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
				KeyboardAppearance = KeyboardAppearance.Dark,
				KeyboardReturnType = KeyboardReturnType.Search
			};
			if (!canUpdate)
			{
				// Swaps only the face to semibold and keeps the field's current font size.
				FilterText.Font = Fonts.SEMIBOLD.WithSize(FilterText.Font.FontSize);
			}
			stackContainer.AddChild(FilterText);

			ClearButton = new ImageElement
			{
				Image = Image.FromResource(Images.SearchCleartext),
				VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
				MarginRight = MarginDimensions.XSMALL_MARGIN
			};
			stackContainer.AddChild(ClearButton);

			// FilterText takes whatever width ClearButton leaves, so the icon keeps its own size
			// at the right edge.
			stackContainer.AddSizeRelation(FilterText, null, SpacingRelation.FillRemainingSpace);

			// The Fix height mode is paired with the MATCH_CONSTRAINT height set below, so the
			// list's height comes from its top and bottom connections.
			ListContainer = new ListResultContainer
			{
				HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Fix,
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
				BackgroundColor = colors.ListBackground
			};
			View.AddChild(ListContainer);

			EmptyListContainer = new UIElementAbsoluteContainer
			{
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				BackgroundColor = colors.EmptyListBackground
			};
			ListContainer.AddChild(EmptyListContainer);

			// Covers the top 60% of the empty panel, so the empty-state group ends at that mark
			// and not at the screen bottom.
			UIElementAbsoluteContainer noResultContainer = new UIElementAbsoluteContainer
			{
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Percent,
				HeightPercent = 0.6f,
				VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Start
			};
			EmptyListContainer.AddChild(noResultContainer);

			ConstraintContainer emptyListContainer = new ConstraintContainer
			{
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
				PaddingLeft = PADDING,
				PaddingRight = PADDING,
				HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent
			};
			noResultContainer.AddChild(emptyListContainer);

			BackgroundImage = new ImageElement
			{
				Image = Image.FromResource(canUpdate ? Images.SearchImage : Images.SearchImageSk),
				ContentMode = ContentMode.AspectFit,
				VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.End
			};
			emptyListContainer.AddChild(BackgroundImage);

			EmptyListBoldText = new TextElement
			{
				Font = Fonts.BOLD.WithSize(FontDimensions.XXLARGE_FONT_SIZE),
				TextColor = colors.EmptyListText,
				WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent
			};
			emptyListContainer.AddChild(EmptyListBoldText);

			EmptyListText = new TextElement
			{
				PaddingTop = 10,
				Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
				TextColor = colors.EmptyListSubText
			};
			emptyListContainer.AddChild(EmptyListText);

			// loader
			LoadingContainer = CreateLoadingContainer(LoaderStyle);
			// Added inside the list container, so the loader occupies the results area and leaves
			// the search bar reachable.
			ListContainer.AddChild(LoadingContainer);

			// list is 100% bellow search input
			SCConstraintSet constraints = new SCConstraintSet();
			// Cloning starts from View's existing layout, so only the rules added here change when
			// ApplyTo runs.
			constraints.Clone(View);
			constraints.ConstrainHeight(ListContainer, SCConstraintSet.MATCH_CONSTRAINT);
			constraints.Connect(container, ConstraintSide.Top, null, ConstraintSide.Top);
			constraints.Connect(ListContainer, ConstraintSide.Top, container, ConstraintSide.Bottom);
			constraints.Connect(ListContainer, ConstraintSide.Bottom, null, ConstraintSide.Bottom);
			constraints.ApplyTo(View);

			constraints = new SCConstraintSet();
			constraints.Clone(emptyListContainer);

			constraints.CenterHorizontally(BackgroundImage, null);
			constraints.CenterHorizontally(EmptyListBoldText, null);
			constraints.CenterHorizontally(EmptyListText, null);
			// Picture height is 15% of the shorter screen side; for example, a shorter side of 800
			// gives 120.
			constraints.ConstrainHeight(BackgroundImage, (int)(DefaultStyles.ScreenShorterSide * .15f));
			constraints.ConstrainWidth(EmptyListText, MAX_WIDTH);
			// The chain of picture to heading (with a medium gap), heading to subtext, and subtext
			// to the bottom anchors the whole group at the bottom, so it grows upward as the texts
			// get longer.
			constraints.Connect(BackgroundImage, ConstraintSide.Bottom, EmptyListBoldText, ConstraintSide.Top, MarginDimensions.MEDIUM_MARGIN);
			constraints.Connect(EmptyListBoldText, ConstraintSide.Bottom, EmptyListText, ConstraintSide.Top);
			constraints.Connect(EmptyListText, ConstraintSide.Bottom, null, ConstraintSide.Bottom);
			constraints.ApplyTo(emptyListContainer);
		}

		/// <summary>
		/// An auto-property initializer runs before the base constructor, so this style is ready
		/// even if LoadView builds content while it is being constructed.
		/// </summary>
		protected override Cyrodor.UI.Core.API.Behavior.Style.ILoadingBehaviourStyle LoaderStyle { get; } = SearchColors.GetInstance().LoadingStyle;
	}
}
