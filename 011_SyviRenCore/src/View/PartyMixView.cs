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
        private IUIElementContainer gradientContainer;
        private IImageElement listLogo;
        private ITextElement listTitle;
        private IUIElement singAllNowButton;
        private IUIElement singAllGuideline;

        public Action SingAllAction { get; set; }

        public IAnchor GetSingAllAnchor()
        {
            return singAllNowButton.ToAnchor();
        }

        public void SetHeaderInfo(Communication.Galaxie.Model.KaraokePartyMix item)
        {
            // Only this brand keeps the name's original casing and gets the gradient; other brands
            // upper-case the title and keep the plain PartyMixBackground colour.
            var isSingStar = Settings.AppType.Brand == Communication.Galaxie.AppBrand.KaraokeStar;
            listTitle.Text = isSingStar ? item.Name : item.Name.ToUpper();

            // With no header image the logo keeps whatever image it already had, so reusing this
            // view for another mix can leave an older logo in place.
            if (item.HeaderImage != null)
            {
                listLogo.Image = Image.FromUrl(item.HeaderImage);
            }

            if (isSingStar)
            {
                // A missing gradient falls back to the basic default, so this brand's header never
                // stays ungradiented.
                gradientContainer.GradientInfo = item.Gradient ?? DefaultGradient.BASIC_GRADIENT;
            }

            HeaderContainer.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.VISIBLE;
        }

        public void SetSingAllVisibility(bool visible)
        {
            singAllNowButton.Visibility = visible
                ? Cyrodor.UI.Core.API.Property.Interface.Visibility.VISIBLE
                : Cyrodor.UI.Core.API.Property.Interface.Visibility.GONE;
        }

        protected override void AddAdditionalViewElements()
        {
            // The guideline is created only for this brand, so singAllGuideline stays null
            // otherwise; ConnectTopItemList reads it only under the same brand check, and the two
            // must stay in step.
            if (Settings.AppType.Brand == Communication.Galaxie.AppBrand.KaraokeStar)
            {
                singAllGuideline = new UIElement
                {
                    WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                    Height = 1
                };
                View.AddChild(singAllGuideline);

                singAllNowButton = SingAllNowButtonSELLEZO(OnSingAllClicked);
                // Starts hidden until SetSingAllVisibility is called; the other brand's container
                // is created GONE inside SingAllNowButtonSk, so both start hidden.
                singAllNowButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.GONE;
            }
            else
            {
                singAllNowButton = SingAllNowButtonSk(OnSingAllClicked);
            }

            // Added after the guideline so the button is drawn above it and above the header it
            // overlaps.
            View.AddChild(singAllNowButton);
        }

        protected override void AddHeaderComponents()
        {
            var isSingStar = Settings.AppType.Brand == Communication.Galaxie.AppBrand.KaraokeStar;

            ISongListColors colors = SongListColors.GetInstance();

            HeaderContainer.HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.PERCENT;
            HeaderContainer.HeightPercent = 0.2f;

            // The header stays hidden until SetHeaderInfo supplies real content, so an empty title
            // and logo are never shown.
            HeaderContainer.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.GONE;

            var headerBackground = new ConstraintContainer
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                BackgroundColor = colors.PartyMixBackground
            };

            HeaderContainer.AddChild(headerBackground);

            // The gradient sits in its own full-size layer over headerBackground, so the
            // background colour shows through wherever the gradient is not set.
            gradientContainer = new UIElementAbsoluteContainer
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.TOP
            };

            headerBackground.AddChild(gradientContainer);

            // The logo takes 40% on the end side and the title 60% on the start side, so together
            // they fill the header width without overlap.
            listLogo = new ImageElement
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.PERCENT,
                WidthPercent = 0.4f,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                ContentMode = ContentMode.ASPECT_FIT,
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.CENTER_VERTICAL,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.END
            };

            gradientContainer.AddChild(listLogo);

            listTitle = new TextElement
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.PERCENT,
                WidthPercent = 0.6f,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WRAP_CONTENT,
                PaddingLeft = 20,
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.CENTER_VERTICAL,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.START,
                TextColor = colors.PartyMixListTitleText,
                TextAlignment = TextAlignment.RIGHT,
                Font = (isSingStar
                ? Fonts.BLACK
                : Fonts.ITALIC_BLACK)
                    .WithSize(DeviceUtils.IsTablet ? 32 : 24)
            };

            gradientContainer.AddChild(listTitle);
        }


        protected override void ConnectTopItemList(SCConstraintSet constraintSet, IUIElement itemList, IUIElement header)
        {
            if (Settings.AppType.Brand == Communication.Galaxie.AppBrand.KaraokeStar)
            {
                // The 1-pixel guideline pinned to the header's bottom edge lets the button be
                // centred on it, so the button straddles the header border instead of taking its
                // own row.
                constraintSet.Connect(singAllGuideline, ConstraintSide.BOTTOM,
                    header, ConstraintSide.BOTTOM, 0);
                constraintSet.CenterVertically(singAllNowButton, singAllGuideline);

                // For this brand the list starts directly under the header, because the button
                // overlaps the header edge rather than pushing the list down.
                constraintSet.Connect(itemList, ConstraintSide.TOP,
                    header, ConstraintSide.BOTTOM, 0);
            }
            else
            {
                // For other brands the button gets a full-width row between header and list, and
                // the list is chained below it; when the button is GONE the list follows the
                // header directly.
                constraintSet.Connect(singAllNowButton, ConstraintSide.TOP,
                    header, ConstraintSide.BOTTOM, 0);

                constraintSet.Connect(itemList, ConstraintSide.TOP,
                    singAllNowButton, ConstraintSide.BOTTOM, 0);
            }
        }

        /// <summary>
        /// Builds a flat, full-width bar: a background button with a centred, non-clickable play
        /// icon and label drawn over it, so taps fall through to the button.
        /// </summary>
        private static IUIElement SingAllNowButtonSk(Action clickAction)
        {
            ISongListColors colors = SongListColors.GetInstance();

            var isTablet = DeviceUtils.IsTablet;

            var container = new UIElementAbsoluteContainer()
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                Height = isTablet ? 50 : 40,
                Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.GONE
            };

            var button = new ButtonElement
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                BorderColor = colors.PartyMixSingAllButtonBorder,
                BorderWidth = 0,
                CornerRadius = 0
            };

            button.SetClickAction(clickAction);
            button.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundNormal,
                ControlElementState.NORMAL);
            button.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundPressed,
                ControlElementState.PRESSED);

            container.AddChild(button);

            // EnableClick is false on the overlay pieces so they don't swallow the touch meant for
            // the button beneath.
            var textContainer = new ConstraintContainer()
            {
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MATCH_PARENT,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WRAP_CONTENT,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.CENTER_HORIZONTAL,
                EnableClick = false
            };

            container.AddChild(textContainer);

            ITextElement textElement = new TextElement
            {
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WRAP_CONTENT,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WRAP_CONTENT,
                Text = Resources.Strings.SingAllSongs.ToUpper(),
                Font = Fonts.ITALIC_BLACK.WithSize(FontDimensions.SING_NOW_FONT_SIZE),
                TextColor = colors.PartyMixSingAllButtonTextNormal,
                EnableClick = false
            };

            textContainer.AddChild(textElement);

            var playIcon = new ImageElement
            {
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WRAP_CONTENT,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WRAP_CONTENT,
                Image = Image.FromResource(Constants.Images.PlayButton),
                EnableClick = false
            };

            textContainer.AddChild(playIcon);

            var textSetProperties = new SCConstraintSet();
            // The set is cloned from the container before editing so existing constraints on its
            // children are kept when ApplyTo runs.
            textSetProperties.Clone(textContainer);
            // The label sits 8 units to the right of the play icon; a null target centres both
            // within the container's height.
            textSetProperties.Connect(textElement, ConstraintSide.LEFT,
                playIcon, ConstraintSide.RIGHT,
                8);

            textSetProperties.CenterVertically(playIcon, null);
            textSetProperties.CenterVertically(textElement, null);

            textSetProperties.ApplyTo(textContainer);

            return container;
        }

        /// <summary>
        /// Builds a pill-shaped button that sizes to its content and is used for the brand whose
        /// button straddles the header edge.
        /// </summary>
        private static IButtonElement SingAllNowButtonSELLEZO(Action clickAction)
        {
            ISongListColors colors = SongListColors.GetInstance();

            var isTablet = DeviceUtils.IsTablet;

            var button = new ImageTextButtonElement
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WRAP_CONTENT,
                BorderColor = colors.PartyMixSingAllButtonBorder,
                BorderWidth = isTablet ? 2 : 1,
                Height = isTablet ? 46 : 30,
                PaddingLeft = isTablet ? 8 : 5,
                PaddingRight = isTablet ? 15 : 12,
                PaddingImageText = isTablet ? 8 : 5,
                CornerRadius = (isTablet ? 46 : 30) / 2f,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.CENTER_HORIZONTAL,
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.CENTER_VERTICAL,
                Image = Constants.Images.PlayButton,
                Text = Resources.Strings.SingAllSongs.ToUpper(),
                Font = Fonts.BLACK.WithSize(FontDimensions.SING_NOW_FONT_SIZE)
            };

            button.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundNormal,
                ControlElementState.NORMAL);

            button.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundPressed,
                ControlElementState.PRESSED);

            button.SetTextColorForState(colors.PartyMixSingAllButtonTextNormal,
                ControlElementState.NORMAL);

            button.SetTextColorForState(colors.PartyMixSingAllButtonTextPressed,
                ControlElementState.PRESSED);

            button.SetClickAction(clickAction);

            return button;
        }

        /// <summary>
        /// Routes through the SingAllAction property so the controller can assign or replace it
        /// after the button is built; nothing runs while it is null.
        /// </summary>
        private void OnSingAllClicked()
        {
            SingAllAction?.Invoke();
        }
    }
}
