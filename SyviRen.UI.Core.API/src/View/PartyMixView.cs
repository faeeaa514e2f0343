/*
 * Builds a party-mix song list view with a header (logo, title, optional gradient) and a "sing all
 * songs" button, whose look and placement depend on whether the app brand is Galaxie. It fills the
 * hooks AddAdditionalViewElements, AddHeaderComponents and ConnectTopItemList of ListBaseView, and
 * the base list layout does the rest. ConnectTopItemList uses singAllNowButton, so
 * AddAdditionalViewElements must have run before it, and SetHeaderInfo needs the header elements
 * from AddHeaderComponents. A button click goes through OnSingAllClicked to SingAllAction, and the
 * header and button stay hidden until SetHeaderInfo and SetSingAllVisibility(true) are called.
 */
using System;
using Communication.Galaxie;
using Communication.Galaxie.Model.Base;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.Resources.Extension;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cynemex.Karaoke.UI.Core.Resources.Extension;
using SyviRen.UI.Core.Resources;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values.ColorGetters;
using SyviRen.UI.Core.API.Values;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Extension;

namespace SyviRen.UI.Core.API.View
{
    public class PartyMixView : ListBaseView, IPartyMixView
    {
        /// <summary>
        /// Called on each sing-all click; if it is null the click does nothing. Because it is read
        /// at click time, it can be assigned after the button exists.
        /// </summary>
        public Action SingAllAction { get; set; }

        /// <summary>
        /// Header elements, null until AddHeaderComponents has created them.
        /// </summary>
        private IUIElementContainer gradientContainer;
        private IImageElement listLogo;
        private ITextElement listTitle;

        /// <summary>
        /// An ImageTextButtonElement for Galaxie, or an absolute container holding a ButtonElement
        /// for other brands; it is null until AddAdditionalViewElements runs.
        /// </summary>
        private IUIElement singAllNowButton;

        /// <summary>
        /// Works only after AddAdditionalViewElements has created the button.
        /// </summary>
        public IAnchor GetSingAllAnchor()
        {
            return singAllNowButton.ToAnchor();
        }

        /// <summary>
        /// Galaxie keeps the name's casing, while other brands upper-case it, so for them item.Name
        /// must not be null.
        /// </summary>
        public void SetHeaderInfo(KaraokePartyMix item)
        {
            var isGalaxie = AppType.Brand == AppBrand.Galaxie;
            listTitle.Text = isGalaxie ? item.Name : item.Name.ToUpper();

            // With no header image, any logo already set stays in place.
            if (item.HeaderImage != null)
            {
                listLogo.Image = Image.FromUrl(item.HeaderImage);
            }

            // A missing gradient falls back to BASIC_GRADIENT; other brands never set a gradient
            // and keep the plain PartyMixBackground color.
            if (isGalaxie)
            {
                gradientContainer.GradientInfo = item.Gradient ?? DefaultGradient.BASIC_GRADIENT;
            }

            // Undoes the GONE set in AddHeaderComponents, so the header appears only once real
            // data arrives.
            HeaderContainer.Visibility = Visibility.VISIBLE;
        }

        public void SetSingAllVisibility(bool visible)
        {
            singAllNowButton.Visibility = visible
                ? Visibility.VISIBLE
                : Visibility.GONE;
        }

        protected override void AddAdditionalViewElements()
        {
            // Both variants start hidden: this one here, and the other brand's bar through the
            // Visibility set in its builder.
            if (AppType.Brand == AppBrand.Galaxie)
            {
                singAllNowButton = SingAllNowButtonSELLEZO(OnSingAllClicked);
                singAllNowButton.Visibility = Visibility.GONE;
            }
            else
            {
                singAllNowButton = SingAllNowButtonSk(OnSingAllClicked);
            }
            View.AddChild(singAllNowButton);
        }

        protected override void AddHeaderComponents()
        {
            var isGalaxie = AppType.Brand == AppBrand.Galaxie;
            var colors = SongListColors.GetInstance();

            // The header takes 20% of the height, and its children fill it.
            HeaderContainer.HeightMode = SizeMode.RELATIVE;
            HeaderContainer.HeightPercent = 0.2f;
            HeaderContainer.Visibility = Visibility.GONE;

            var centerContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT,
                BackgroundColor = colors.PartyMixBackground
            };
            HeaderContainer.AddChild(centerContainer);

            gradientContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT,
                VerticalLayoutGravity = LayoutGravity.TOP
            };
            centerContainer.AddChild(gradientContainer);

            // Logo and title split the gradient container's width 40/60, with the logo on the
            // right and the title on the left, both centered vertically.
            listLogo = new ImageElement
            {
                WidthMode = SizeMode.RELATIVE,
                WidthPercent = 0.4f,
                HeightMode = SizeMode.MATCH_PARENT,
                ContentMode = ContentMode.ASPECT_FIT,
                VerticalLayoutGravity = LayoutGravity.CENTER,
                HorizontalLayoutGravity = LayoutGravity.RIGHT
            };
            gradientContainer.AddChild(listLogo);

            listTitle = new TextElement
            {
                WidthMode = SizeMode.RELATIVE,
                WidthPercent = 0.6f,
                HeightMode = SizeMode.WRAP_CONTENT,
                PaddingLeft = 20,
                VerticalLayoutGravity = LayoutGravity.CENTER,
                HorizontalLayoutGravity = LayoutGravity.LEFT,
                TextColor = colors.PartyMixListTitleText,
                TextAlignment = TextAlignment.MIDDLE_LEFT,
                Font = (isGalaxie ? Fonts.BLACK : Fonts.ITALIC_BLACK).WithSize(
                    DeviceUtils.IsTablet ? 32 : 24)
            };
            gradientContainer.AddChild(listTitle);
        }

        protected override void ConnectTopItemList(SCConstraintSet constraintSet, IUIElement itemList, IUIElement header)
        {
            // For Galaxie, an empty 1-unit-high element is pinned to the header's bottom edge, and
            // the button is centered on it. The button therefore straddles that edge, and the list
            // starts right at the header bottom. A new spacer is added to View on every call.
            if (AppType.Brand == AppBrand.Galaxie)
            {
                var dumb = new UIElement
                {
                    WidthMode = SizeMode.MATCH_PARENT,
                    Height = 1
                };
                View.AddChild(dumb);

                constraintSet.Connect(dumb, ConstraintSide.BOTTOM, header, ConstraintSide.BOTTOM);
                constraintSet.CenterVertically(singAllNowButton, dumb);

                constraintSet.Connect(itemList, ConstraintSide.TOP, header, ConstraintSide.BOTTOM);
            }
            else
            {
                constraintSet.Connect(singAllNowButton, ConstraintSide.TOP, header, ConstraintSide.BOTTOM);
                constraintSet.Connect(itemList, ConstraintSide.TOP, singAllNowButton, ConstraintSide.BOTTOM);
            }
        }

        /// <summary>
        /// Full-width bar, 50 high on tablet and 40 on phone. The background ButtonElement alone
        /// has the click action and the pressed color, while the text and image on top have
        /// clicking disabled.
        /// </summary>
        private static IUIElement SingAllNowButtonSk(Action clickAction)
        {
            var colors = SongListColors.GetInstance();
            var isTablet = DeviceUtils.IsTablet;
            const int textPadding = 8;

            var buttonUi = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                Height = isTablet ? 50 : 40,
                Visibility = Visibility.GONE
            };

            var backgroundElement = new ButtonElement
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT,
                BorderColor = colors.PartyMixSingAllButtonBorder,
                BorderWidth = 0,
                CornerRadius = 0
            };
            backgroundElement.SetClickAction(clickAction);
            backgroundElement.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundNormal,
                ControlElementState.Normal);
            backgroundElement.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundPressed,
                ControlElementState.HighLight);
            buttonUi.AddChild(backgroundElement);

            var contentContainer = new ConstraintContainer
            {
                HeightMode = SizeMode.MATCH_PARENT,
                WidthMode = SizeMode.WRAP_CONTENT,
                HorizontalLayoutGravity = LayoutGravity.CENTER,
                EnableClick = false
            };
            buttonUi.AddChild(contentContainer);

            var textElement = new TextElement
            {
                HeightMode = SizeMode.WRAP_CONTENT,
                WidthMode = SizeMode.WRAP_CONTENT,
                Text = Strings.SingAllSongs.ToUpper(),
                Font = Fonts.ITALIC_BLACK.WithSize(FontDimensions.SING_NOW_FONT_SIZE),
                TextColor = colors.PartyMixSingAllButtonTextNormal,
                EnableClick = false
            };
            contentContainer.AddChild(textElement);

            var imageElement = new ImageElement
            {
                HeightMode = SizeMode.WRAP_CONTENT,
                WidthMode = SizeMode.WRAP_CONTENT,
                Image = Image.FromResource(Images.PlayButton),
                EnableClick = false
            };
            contentContainer.AddChild(imageElement);

            var constraintSet = new SCConstraintSet();
            // Clone copies the container's current constraints first, so the connections below add
            // to them and ApplyTo writes the result back.
            constraintSet.Clone(contentContainer);
            // The image is placed to the left of the text with an 8-unit gap, and the wrap-content
            // container is centered horizontally in the bar.
            constraintSet.Connect(textElement, ConstraintSide.LEFT, imageElement, ConstraintSide.RIGHT,
                textPadding);
            constraintSet.CenterVertically(imageElement);
            constraintSet.CenterVertically(textElement);
            constraintSet.ApplyTo(contentContainer);

            return buttonUi;
        }

        /// <summary>
        /// A pill-shaped button. The corner radius is half the height, so on tablet 46/2 = 23 and
        /// on phone 30/2 = 15. Background and text colors switch between Normal and HighLight
        /// states.
        /// </summary>
        private static IButtonElement SingAllNowButtonSELLEZO(Action clickAction)
        {
            var colors = SongListColors.GetInstance();
            var isTablet = DeviceUtils.IsTablet;

            var buttonUi = new ImageTextButtonElement
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                BorderColor = colors.PartyMixSingAllButtonBorder,
                BorderWidth = isTablet ? 2 : 1,
                Height = isTablet ? 46 : 30,
                PaddingLeft = isTablet ? 8 : 5,
                PaddingRight = isTablet ? 15 : 12,
                PaddingImageText = isTablet ? 8 : 5,
                CornerRadius = (isTablet ? 46 : 30) / 2f,
                HorizontalLayoutGravity = LayoutGravity.CENTER,
                VerticalLayoutGravity = LayoutGravity.CENTER,
                Image = Images.PlayButton,
                Text = Strings.SingAllSongs.ToUpper(),
                Font = Fonts.BLACK.WithSize(FontDimensions.SING_NOW_FONT_SIZE)
            };
            buttonUi.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundNormal,
                ControlElementState.Normal);
            buttonUi.SetBackgroundColorForState(colors.PartyMixSingAllButtonBackgroundPressed,
                ControlElementState.HighLight);
            buttonUi.SetTextColorForState(colors.PartyMixSingAllButtonTextNormal, ControlElementState.Normal);
            buttonUi.SetTextColorForState(colors.PartyMixSingAllButtonTextPressed, ControlElementState.HighLight);
            buttonUi.SetClickAction(clickAction);

            return buttonUi;
        }

        /// <summary>
        /// Forwards to SingAllAction so that both button variants share one handler.
        /// </summary>
        private void OnSingAllClicked()
        {
            SingAllAction?.Invoke();
        }
    }
}
