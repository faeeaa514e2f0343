/*
 * Builds a party-mix song list screen on top of ListBaseView: a header with background, gradient,
 * logo and title, plus a "sing all songs" button placed between the header and the item list. The
 * header starts hidden and is filled and shown only when SetHeaderInfo receives a KaraokePartyMix.
 * Layout depends on Settings.AppType.Brand: for AppBrand.SELLEZO a rounded image-text button sits
 * on a one-unit guideline at the header's bottom edge, while other brands get a full-width bar
 * stacked between header and list. Button clicks go through OnSingAllClicked to whatever
 * SingAllAction holds at that moment.
 */
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style.Interface;

using System;

namespace SyviRen.Core.View
{
    public class PartyMixView : ListBaseView,
        Controller.IPartyMixView
    {
        /// <summary>
        /// Layer that holds the logo and title; its GradientInfo is set only for AppBrand.SELLEZO.
        /// </summary>
        private IUIElementContainer gradientContainer;
        private IImageElement listLogo;
        private ITextElement listTitle;
        /// <summary>
        /// For AppBrand.SELLEZO this is the button itself, otherwise the absolute container
        /// wrapping the button, so visibility changes and the anchor apply to that outer element.
        /// </summary>
        private IUIElement singAllNowButton;
        /// <summary>
        /// Created only for AppBrand.SELLEZO and stays null otherwise; ConnectTopItemList reads it
        /// only in that same branch.
        /// </summary>
        private IUIElement singAllGuideline;

        /// <summary>
        /// Left null, clicks on the button do nothing.
        /// </summary>
        public Action SingAllAction { get; set; }

        /// <summary>
        /// Returns an anchor for the button's outer element, so it can only work after
        /// AddAdditionalViewElements has assigned singAllNowButton.
        /// </summary>
        public IAnchor GetSingAllAnchor()
        {
            return singAllNowButton.ToAnchor();
        }

        /// <summary>
        /// Both item and item.Name are dereferenced without checks. For brands other than
        /// AppBrand.SELLEZO the title is upper-cased, e.g. "Rock Night" becomes "ROCK NIGHT".
        /// </summary>
        public void SetHeaderInfo(Communication.Galaxie.Model.KaraokePartyMix item)
        {
            var isSingStar = Settings.AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO;
            listTitle.Text = isSingStar ? item.Name : item.Name.ToUpper();

            // With no HeaderImage the logo keeps whatever image it already had.
            if (item.HeaderImage != null)
            {
                listLogo.Image = Image.FromUrl(item.HeaderImage);
            }

            if (isSingStar)
            {
                // A party mix without its own gradient falls back to
                // DefaultGradient.BASIC_GRADIENT.
                gradientContainer.GradientInfo = item.Gradient ?? DefaultGradient.BASIC_GRADIENT;
            }

            // AddHeaderComponents sets the header to Gone, so it stays hidden until header data
            // arrives here.
            HeaderContainer.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;
        }

        public void SetSingAllVisibility(bool visible)
        {
            // Gone rather than hidden, so the element takes no layout space; for non-SELLEZO
            // brands the list is connected to the button's bottom and moves up to the header.
            singAllNowButton.Visibility = visible
                ? Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible
                : Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
        }

        protected override void AddAdditionalViewElements()
        {
            // Must run before ConnectTopItemList, which constrains singAllNowButton and, for
            // AppBrand.SELLEZO, singAllGuideline.
            if (Settings.AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO)
            {
                // An empty full-width element one unit high, used only as a constraint target so
                // the button can be centred on the header's bottom edge.
                singAllGuideline = new UIElement
                {
                    WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                    Height = 1
                };
                View.AddChild(singAllGuideline);

                singAllNowButton = SingAllNowButtonSELLEZO(OnSingAllClicked);
                // Both variants start Gone (the other one through its container initializer), so
                // the button appears only after SetSingAllVisibility(true).
                singAllNowButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
            }
            else
            {
                singAllNowButton = SingAllNowButtonSk(OnSingAllClicked);
            }

            View.AddChild(singAllNowButton);
        }

        protected override void AddHeaderComponents()
        {
            var isSingStar = Settings.AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO;

            ISongListColors colors = SongListColors.GetInstance();

            // The header takes 0.2 of the parent height.
            HeaderContainer.HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Percent;
            HeaderContainer.HeightPercent = 0.2f;

            HeaderContainer.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;

            // Solid PartyMixBackground colour under the gradient container, so a header without a
            // gradient still has a background.
            var headerBackground = new ConstraintContainer
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                BackgroundColor = colors.PartyMixBackground
            };

            HeaderContainer.AddChild(headerBackground);

            gradientContainer = new UIElementAbsoluteContainer
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Start
            };

            headerBackground.AddChild(gradientContainer);

            // The logo's 0.4 width plus the title's 0.6 width fill the header row.
            listLogo = new ImageElement
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Percent,
                WidthPercent = 0.4f,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                ContentMode = ContentMode.AspectFit,
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.End
            };

            gradientContainer.AddChild(listLogo);

            // Padding, text colour and alignment are shared by both brands; only the font face
            // differs.
            listTitle = new TextElement
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Percent,
                WidthPercent = 0.6f,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                PaddingLeft = 20,
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Start,
                TextColor = colors.PartyMixListTitleText,
                TextAlignment = TextAlignment.Right,
                Font = (isSingStar
                ? Fonts.BLACK
                : Fonts.ITALIC_BLACK)
                    .WithSize(DeviceUtils.IsTablet ? 32 : 24)
            };

            gradientContainer.AddChild(listTitle);
        }


        protected override void ConnectTopItemList(SCConstraintSet constraintSet, IUIElement itemList, IUIElement header)
        {
            // Only the SELLEZO branch references singAllGuideline, which exists only for that
            // brand.
            if (Settings.AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO)
            {
                // The guideline's bottom sits on the header's bottom, and the button is centred on
                // that one-unit line, so it straddles the edge: a 30-high phone button has about
                // 15 units over the header and 15 over the list.
                constraintSet.Connect(singAllGuideline, ConstraintSide.Bottom,
                    header, ConstraintSide.Bottom, 0);
                constraintSet.CenterVertically(singAllNowButton, singAllGuideline);

                // The list starts right at the header, so the button overlaps its top rather than
                // pushing it down.
                constraintSet.Connect(itemList, ConstraintSide.Top,
                    header, ConstraintSide.Bottom, 0);
            }
            else
            {
                // Header, button bar and list are stacked in sequence, so the list starts below
                // the bar.
                constraintSet.Connect(singAllNowButton, ConstraintSide.Top,
                    header, ConstraintSide.Bottom, 0);

                constraintSet.Connect(itemList, ConstraintSide.Top,
                    singAllNowButton, ConstraintSide.Bottom, 0);
            }
        }

        /// <summary>
        /// Returns a Gone absolute container, 50 high on tablets and 40 on phones, holding a
        /// full-size flat button with a centred label-and-icon row on top.
        /// </summary>
        private static IUIElement SingAllNowButtonSk(Action clickAction)
        {
            ISongListColors colors = SongListColors.GetInstance();

            var isTablet = DeviceUtils.IsTablet;

            var container = new UIElementAbsoluteContainer()
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                Height = isTablet ? 50 : 40,
                Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone
            };

            var button = new ButtonElement
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                BorderColor = colors.PartyMixSingAllButtonBorder,
                BorderWidth = 0,
                CornerRadius = 0
            };

            button.SetClickAction(clickAction);
            button.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundNormal,
                ControlElementState.Normal);
            button.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundPressed,
                ControlElementState.Pressed);

            container.AddChild(button);

            // The text container, label and icon all have EnableClick false, so the button's
            // SetClickAction is the only click handler set here.
            var textContainer = new ConstraintContainer()
            {
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
                EnableClick = false
            };

            container.AddChild(textContainer);

            ITextElement textElement = new TextElement
            {
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                Text = Resources.Strings.SingAllSongs.ToUpper(),
                Font = Fonts.ITALIC_BLACK.WithSize(FontDimensions.SING_NOW_FONT_SIZE),
                TextColor = colors.PartyMixSingAllButtonTextNormal,
                EnableClick = false
            };

            textContainer.AddChild(textElement);

            var playIcon = new ImageElement
            {
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                Image = Image.FromResource(Constants.Images.PlayButton),
                EnableClick = false
            };

            textContainer.AddChild(playIcon);

            // The set is cloned from textContainer after both children were added, then the label
            // is placed 8 units right of the play icon and both are centred vertically in their
            // parent (null target) before being applied back.
            var textSetProperties = new SCConstraintSet();
            textSetProperties.Clone(textContainer);
            textSetProperties.Connect(textElement, ConstraintSide.Left,
                playIcon, ConstraintSide.Right,
                8);

            textSetProperties.CenterVertically(playIcon, null);
            textSetProperties.CenterVertically(textElement, null);

            textSetProperties.ApplyTo(textContainer);

            return container;
        }

        /// <summary>
        /// Builds a pill-shaped button: the corner radius is half the height, 46/2 = 23 on tablets
        /// and 30/2 = 15 on phones. Visibility is left to the caller, which sets it to Gone.
        /// </summary>
        private static IButtonElement SingAllNowButtonSELLEZO(Action clickAction)
        {
            ISongListColors colors = SongListColors.GetInstance();

            var isTablet = DeviceUtils.IsTablet;

            var button = new ImageTextButtonElement
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                BorderColor = colors.PartyMixSingAllButtonBorder,
                BorderWidth = isTablet ? 2 : 1,
                Height = isTablet ? 46 : 30,
                PaddingLeft = isTablet ? 8 : 5,
                PaddingRight = isTablet ? 15 : 12,
                PaddingImageText = isTablet ? 8 : 5,
                CornerRadius = (isTablet ? 46 : 30) / 2f,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
                Image = Constants.Images.PlayButton,
                Text = Resources.Strings.SingAllSongs.ToUpper(),
                Font = Fonts.BLACK.WithSize(FontDimensions.SING_NOW_FONT_SIZE)
            };

            button.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundNormal,
                ControlElementState.Normal);

            button.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundPressed,
                ControlElementState.Pressed);

            // Unlike the other variant, which sets one fixed text colour, the text colour here
            // also changes for the pressed state.
            button.SetTextColorForState(colors.PartyMixSingAllButtonTextNormal,
                ControlElementState.Normal);

            button.SetTextColorForState(colors.PartyMixSingAllButtonTextPressed,
                ControlElementState.Pressed);

            button.SetClickAction(clickAction);

            return button;
        }

        /// <summary>
        /// Reads SingAllAction at click time, so the action can be assigned or replaced after the
        /// buttons were built with this method as their click handler.
        /// </summary>
        private void OnSingAllClicked()
        {
            SingAllAction?.Invoke();
        }
    }
}
