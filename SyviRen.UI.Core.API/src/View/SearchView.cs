/*
 * Lays out the search screen with a padded row at the top, holding the filter edit text and a
 * clear image, and a result list below it that takes the remaining height. The list holds an
 * empty-state panel, made of an image, a bold title and sub text, plus the loading container from
 * the base class. Positions come from two constraint sets: one is applied to the root view and one
 * to the empty-state centre container. Colors come from the SearchColors singleton. The brand
 * check switches the filter font and the empty-state image.
 */
using Communication;
using Communication.Galaxie;
using SyviRen.UI.Core.API.Behavior;
using SyviRen.UI.Core.API.Button.Behavior;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Offset;
using SyviRen.UI.Core.API.Position;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Command;
using SyviRen.UI.Core.API.Input.Command;

namespace SyviRen.UI.Core.API.View
{
    public class SearchView : RetryView, ISearchView
    {
        /// <summary>
        /// Padding in layout units, used on all four sides of the top container and on the left and
        /// right of the empty-state centre container.
        /// </summary>
        private const int PADDING = 20;

        /// <summary>
        /// Width for the empty-state sub text, fixed once when the class is first used: 300 on
        /// tablets and 250 otherwise.
        /// </summary>
        private static readonly int MAX_WIDTH = DeviceUtils.IsTablet ? 300 : 250;
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = SearchColors.GetInstance().LoadingStyle;

        public IImageElement BackgroundImage { get; private set; }
        public IImageElement ClearButton { get; private set; }
        public ITextElement EmptyListBoldText { get; set; }
        public IUIElementContainer EmptyListContainer { get; private set; }
        public ITextElement EmptyListText { get; private set; }
        public IEditTextElement FilterText { get; private set; }
        public IListResultContainer ListContainer { get; private set; }

        protected override void CreateViewContent()
        {
            // The karaoke brand keeps the filter's default font and uses SearchImage. Any other
            // brand gets a semibold filter font and SearchImageSk.
            var isKaraokeBrand = AppType.Brand == AppBrand.KARAOKE;
            var colors = SearchColors.GetInstance();

            View.BackgroundColor = colors.Background;

            // Main container
            var mainContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.WrapContent,
                VerticalLayoutGravity = LayoutGravity.Top,
                PaddingTop = PADDING,
                PaddingBottom = PADDING,
                PaddingLeft = PADDING,
                PaddingRight = PADDING,
            };
            View.AddChild(mainContainer);

            //Text container
            var textContainer = new UIElementStackContainer
            {
                Orientation = Orientation.Horizontal,
                WidthMode = SizeMode.MatchParent,
                HorizontalLayoutGravity = LayoutGravity.CenterHorizontal,
                HeightMode = SizeMode.WrapContent,
                BackgroundColor = colors.TextContainerBackground
            };
            mainContainer.AddChild(textContainer);


            //Filter text
            FilterText = new EditTextElement
            {
                Hint = Resources.Strings.SearchHint,
                TextColor = colors.FilterText,
                BorderColor = colors.FilterBorder,
                BackgroundColor = colors.FilterBackground,
                VerticalLayoutGravity = LayoutGravity.CenterVertical,
                HintColor = colors.FilterHint,
                HeightMode = SizeMode.WrapContent,
                KeyboardAppearance = KeyboardAppearance.DARK,
                KeyboardReturnType = KeyboardReturnType.NEXT
            };

            if (!isKaraokeBrand)
            {
                // Keeps the current font size and only swaps the face to semibold.
                FilterText.Font = Fonts.SEMIBOLD.WithSize(FilterText.Font.FontSize);
            }
            textContainer.AddChild(FilterText);

            //Clear button
            ClearButton = new ImageElement
            {
                Image = Image.FromResource(Images.SearchCleartext),
                VerticalLayoutGravity = LayoutGravity.CenterVertical,
                MarginRight = MarginDimensions.XSMALL_MARGIN,
            };
            textContainer.AddChild(ClearButton);

            textContainer.AddSizeRelation(FilterText, null, SpacingRelation.Between);

            //List Container
            ListContainer = new ListResultContainer
            {
                HeightMode = SizeMode.Weighted,
                WidthMode = SizeMode.MatchParent,
                HorizontalLayoutGravity = LayoutGravity.CenterHorizontal,
                BackgroundColor = colors.ListBackground,
            };
            // Added to the root view rather than to mainContainer, so its vertical placement comes
            // only from the first constraint set below.
            View.AddChild(ListContainer);

            //Empty List Container
            EmptyListContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                BackgroundColor = colors.EmptyListBackground
            };
            // The empty-state panel and, later, the loading container become children of the list
            // container, so they sit inside the list area rather than over the search row.
            ListContainer.AddChild(EmptyListContainer);

            // Uses HeightPercent 0.6 under the WeightedByGridRow mode and is pinned to the top of
            // the empty-state panel.
            var topContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.WeightedByGridRow,
                HeightPercent = 0.6f,
                VerticalLayoutGravity = LayoutGravity.Top,
            };
            EmptyListContainer.AddChild(topContainer);

            var centreContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.MatchParent,
                PaddingLeft = PADDING,
                PaddingRight = PADDING,
                HeightMode = SizeMode.MatchParent
            };
            topContainer.AddChild(centreContainer);

            BackgroundImage = new ImageElement
            {
                Image = Image.FromResource(isKaraokeBrand ? Images.SearchImage : Images.SearchImageSk),
                ContentMode = ContentMode.Fit,
                VerticalLayoutGravity = LayoutGravity.Bottom
            };
            centreContainer.AddChild(BackgroundImage);

            EmptyListBoldText = new TextElement
            {
                Font = Fonts.BOLD.WithSize(FontDimensions.XXLARGE_FONT_SIZE),
                TextColor = colors.EmptyListText,
                WidthMode = SizeMode.MatchParent
            };
            centreContainer.AddChild(EmptyListBoldText);

            EmptyListText = new TextElement
            {
                PaddingTop = 10,
                Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
                TextColor = colors.EmptyListSubText
            };
            centreContainer.AddChild(EmptyListText);

            // Built from the same LoaderStyle the property exposes and placed inside the list
            // container.
            LoadingContainer = CreateLoadingContainer(LoaderStyle);
            ListContainer.AddChild(LoadingContainer);

            //Constraints go here
            var constraintSet = new SCConstraintSet();
            // Cloning first keeps the constraints already on View; the connections below are added
            // to them and only take effect at ApplyTo.
            constraintSet.Clone(View);
            constraintSet.ConstrainHeight(ListContainer, -1);
            constraintSet.Connect(mainContainer, ConstraintSide.Top, null, ConstraintSide.Top);
            constraintSet.Connect(ListContainer, ConstraintSide.Top, mainContainer, ConstraintSide.Bottom);
            constraintSet.Connect(ListContainer, ConstraintSide.Bottom, null, ConstraintSide.Bottom);

            // Runs after every child has been added, since the set refers to mainContainer and
            // ListContainer.
            constraintSet.ApplyTo(View);

            // The second set works on the empty-state centre. It centres the three elements
            // horizontally and chains them top to bottom: image, then bold title, then sub text.
            // The sub text's bottom is tied to the container bottom.
            constraintSet = new SCConstraintSet();
            constraintSet.Clone(centreContainer);
            constraintSet.CenterHorizontally(BackgroundImage, null);
            constraintSet.CenterHorizontally(EmptyListBoldText, null);
            constraintSet.CenterHorizontally(EmptyListText, null);

            // Image height scales with the device. On a screen whose shorter side is 720, the
            // height is 720 × 0.15 = 108, and the int cast truncates any fraction.
            constraintSet.ConstrainHeight(BackgroundImage, (int)(DefaultStyles.ScreenShorterSide * 0.15f));
            // Fixes the sub text width at MAX_WIDTH instead of letting it use the container width.
            constraintSet.ConstrainWidth(EmptyListText, MAX_WIDTH);

            // Keeps a MEDIUM_MARGIN gap between the image bottom and the bold title top.
            constraintSet.Connect(BackgroundImage, ConstraintSide.Bottom, EmptyListBoldText, ConstraintSide.Top, MarginDimensions.MEDIUM_MARGIN);
            constraintSet.Connect(EmptyListBoldText, ConstraintSide.Bottom, EmptyListText, ConstraintSide.Top);
            constraintSet.Connect(EmptyListText, ConstraintSide.Bottom, null, ConstraintSide.Bottom);

            constraintSet.ApplyTo(centreContainer);
        }
    }
}
