/*
 * Builds the About screen as a full-screen vertical scroll holding one centered column: logo,
 * version text, one or two description paragraphs with a bold span, a link-styled URL, and a stack
 * of two gradient buttons. CreateUIElements assembles the whole tree in one pass and calls
 * CreateButton for each button. The logo, version text, URL and buttons are exposed through public
 * properties. VersionInfo is created without any text. Checks for AppBrand.SELLEZO choose the
 * logo, version font and URL, and decide whether a second paragraph is added. The tablet flag
 * narrows the column and the buttons.
 */
using System.Collections.Generic;
using Communication.Galaxie;
using SyviRen.Core.Constants;
using SyviRen.Core.Controller;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.View
{
    /// <summary>
    /// About screen built on BaseView; it fills the View supplied by the base class.
    /// </summary>
    public class AboutView : BaseView, IAboutView
    {
        /// <summary>
        /// Width fraction used for each button, only on tablets, together with SizeMode.Percent.
        /// </summary>
        private const float BUTTON_PERCENT = 0.7f;

        public IButtonElement LicenseAgreementButton { get; private set; }
        public IImageElement Logo { get; private set; }
        public IButtonElement PrivacyPolicyButton { get; private set; }
        public ITextElement Url { get; private set; }
        public ITextElement VersionInfo { get; private set; }

        protected override void CreateUIElements()
        {
            // True only for SELLEZO, but here it only picks the version font; the other brand
            // choices repeat the same comparison inline.
            var isTvBrand = AppType.Brand == AppBrand.SELLEZO;
            var colors = AboutColors.GetInstance();

            View.BackgroundColor = colors.Background;

            // Matches the screen in both directions, so a column taller than the screen scrolls
            // instead of being cut off.
            var scrollView = new VerticalScrollElement()
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent
            };
            View.AddChild(scrollView);

            // TOP_PADDING is used for both top and bottom. HeightMode None leaves the column's
            // height to the stack's own layout.
            var content = new UIElementStackContainer
            {
                Distribution = Cyrodor.UI.Core.API.Property.Interface.Distribution.EqualSpacing,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.None,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
                PaddingBottom = PaddingDimensions.TOP_PADDING,
                PaddingTop = PaddingDimensions.TOP_PADDING,
                PaddingRight = PaddingDimensions.LOGIN_SIDE_PADDING,
                PaddingLeft = PaddingDimensions.LOGIN_SIDE_PADDING
            };
            scrollView.AddChild(content);

            // On tablets the column gets a fixed width as a fraction of the screen's shorter side,
            // so it does not stretch across the full width. The int cast truncates any fractional
            // pixels.
            if (DeviceUtils.IsTablet)
            {
                content.WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Fix;
                content.Width = (int) (DefaultStyles.ScreenShorterSide*Dimensions.TABLET_VIEW_PERCENT);
            }

            // Zero-height leading child, paired with the trailing one added after the button
            // stack, so EqualSpacing also places gaps at the column's ends.
            content.AddChild(new UIElement()
            {
                Height = 0
            });

            // SELLEZO uses the Logos image; every other brand uses LogoSyviRenSk.
            var imageLogo = Image.FromResource(AppType.Brand == AppBrand.SELLEZO ? Images.Logos : Images.LogoSyviRenSk);
            // Fixed height of 200 on tablets and 120 on phones. AspectFit scales the image inside
            // that box without changing its proportions.
            Logo = new ImageElement()
            {
                Image = imageLogo,
                Height = DeviceUtils.IsTablet ? 200 : 120,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
                ContentMode = ContentMode.AspectFit
            };
            content.AddChild(Logo);

            // Only color and font are set here: bold for SELLEZO, italic bold for other brands.
            VersionInfo = new TextElement
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                TextColor = colors.VersionText,
                Font = (isTvBrand ? Fonts.BOLD : Fonts.ITALIC_BOLD).WithSize(FontDimensions.ABOUT_TEXT_LARGE),
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center
            };
            content.AddChild(VersionInfo);

            var aboutLabel = new TextElement()
            {
                Text = Strings.TextAbout,
                TextColor = colors.DetailsText,
                Font = Fonts.NORMAL.WithSize(FontDimensions.ABOUT_TEXT_LARGE),
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                PaddingRight = 20,
                PaddingLeft = 20,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center
            };
            // Builds styled text from the full paragraph, with the listed substring drawn in the
            // bold font in the same color.
            aboutLabel.AttributedText = aboutLabel.MakeAttributedText(Strings.TextAbout,
                new string[] {Strings.TextAboutStyledText},
                new TextAttributes()
                {
                    TextColor = colors.DetailsText,
                    Font = Fonts.BOLD.WithSize(FontDimensions.ABOUT_TEXT_LARGE)
                });
            content.AddChild(aboutLabel);

            // The second paragraph exists only for SELLEZO. It is styled like the first one but
            // has no 20-point side padding.
            if (AppType.Brand == AppBrand.SELLEZO)
            {
                var aboutLabel2 = new TextElement()
                {
                    Text = Strings.TextAbout2,
                    TextColor = colors.DetailsText,
                    Font = Fonts.NORMAL.WithSize(FontDimensions.ABOUT_TEXT_LARGE),
                    WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                    HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                    HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center
                };

                aboutLabel2.AttributedText = aboutLabel2.MakeAttributedText(Strings.TextAbout2,
                    new string[] { Strings.TextAbout2StyledText },
                    new TextAttributes()
                    {
                        TextColor = colors.DetailsText,
                        Font = Fonts.BOLD.WithSize(FontDimensions.ABOUT_TEXT_LARGE)
                    });
                content.AddChild(aboutLabel2);
            }

            // Brand-specific URL, shown with the shared link style; no tap handling is attached
            // here.
            var urlText = AppType.Brand == AppBrand.SELLEZO ? Strings.KaraokeSELLEZOUrlAbout : Strings.KaraokeUrlAbout;
            Url = new TextElement()
            {
                Text = urlText,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center
            };
            // The attributed text takes the same string as Text, so both describe the same
            // content.
            var attrUrl = new AttributedText(urlText, 
                TextStyle.LinkStyleText);
            Url.AttributedText = attrUrl;
            content.AddChild(Url);

            // Wraps its height to the buttons added below, so the column measures only their
            // stacked size.
            var buttonContainer = new UIElementStackContainer()
            {
                Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Vertical,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
            };
            content.AddChild(buttonContainer);

            // Trailing spacer; it stays the last child because the buttons go into
            // buttonContainer, not into content.
            content.AddChild(new UIElement()
            {
                Height = 0
            });

            //privacy policy
            PrivacyPolicyButton = CreateButton(Strings.PrivacyPolicy);
            buttonContainer.AddChild(PrivacyPolicyButton);

            //license agreement button
            LicenseAgreementButton = CreateButton(Strings.EndUserLicenseAgreement);
            buttonContainer.AddChild(LicenseAgreementButton);
        }

        /// <summary>
        /// Creates a new gradient button for each call, with the label upper-cased using the
        /// current culture. A null text throws at ToUpper.
        /// </summary>
        private static ButtonElement CreateButton(string text)
        {
            var colors = AboutColors.GetInstance();
            // MatchParent is only a first value; the tablet check below sets the final width mode.
            // MarginTop of 10 separates the stacked buttons.
            var aboutBtn = new ButtonElement()
            {
                Text = text.ToUpper(),
                Font = Fonts.BOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                MarginTop = 10,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
                BorderWidth = 0,
                CornerRadius = Values.StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius
            };

            // Horizontal gradient running from ButtonGradientA on the left to ButtonGradientB on
            // the right; it takes the place of a border, since BorderWidth is 0.
            aboutBtn.GradientInfo = new Cyrodor.UI.Core.API.Graphic.GradientInfo()
            {
                Orientation = Cyrodor.UI.Core.API.Graphic.GradientOrientation.LeftRight,
                ColorList = new List<Cyrodor.UI.Core.API.Graphic.Color>()
                {
                    colors.ButtonGradientA,
                    colors.ButtonGradientB
                }
            };
            
            // Text color changes between the normal and pressed states; no other states are given
            // a color here.
            aboutBtn.SetTextColorForState(colors.ButtonTextNormal,ControlElementState.Normal);
            aboutBtn.SetTextColorForState(colors.ButtonTextPressed,ControlElementState.Pressed);

            // On tablets, for example with a 600-wide parent, a 0.7 percent width gives a 420-wide
            // button. Phones keep full width.
            if (DeviceUtils.IsTablet)
            {
                aboutBtn.WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Percent;
                aboutBtn.WidthPercent = BUTTON_PERCENT;
            }
            else
            {
                aboutBtn.WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent;
            }

            return aboutBtn;
        }
    }
}
