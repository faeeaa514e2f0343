/*
 * Builds the About screen as a vertical scroll holding one centred stack with a logo, version
 * text, description, link text and two gradient buttons. AppType.Brand decides whether the SELLEZO
 * logo, font, second paragraph and URL are used. On tablets the stack gets a fixed width taken
 * from the screen's shorter side, and the buttons shrink to a share of their container.
 * VersionInfo is created here without any text.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Component.Text;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Message;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Extension;
using Images = SyviRen.UI.Core.Resources.Images;
using Strings = SyviRen.UI.Core.Resources.Strings;
using SyviRen.UI.Core.API.Values.Assets;

namespace SyviRen.UI.Core.API.View
{
    public class AboutView : BaseView, IAboutView
    {

		/// <summary>
		/// Share of the container's width given to each button, used only on tablets.
		/// </summary>
		private const float BUTTON_PERCENT = 0.7f;

		public IButtonElement LicenseAgreementButton { get; private set; }
        public IImageElement Logo { get; private set; }
        public IButtonElement PrivacyPolicyButton { get; private set; }
        public ITextElement Url { get; private set; }
        public ITextElement VersionInfo { get; private set; }

		/// <summary>
		/// Children appear in the stack in the order they are added, so reordering the AddChild
		/// calls reorders the screen from top to bottom.
		/// </summary>
		protected override void CreateUIElements()
		{

			var isBrandSELLEZO = AppType.Brand == AppBrand.SELLEZO;
			IAboutColors aboutColors = AboutColors.GetInstance();
			View.BackgroundColor = aboutColors.Background;

			var verticalScroll = new VerticalScrollElement()
			{
				WidthMode = SizeMode.MatchContainer,
				HeightMode = SizeMode.MatchContainer
			};

			View.AddChild(verticalScroll);

			var baseContainer = new UIElementStackContainer
			{
				PaddingTop = Values.PaddingDimensions.TOP_PADDING,
				PaddingBottom = Values.PaddingDimensions.TOP_PADDING,
				PaddingLeft = Values.PaddingDimensions.LOGIN_SIDE_PADDING,
				PaddingRight = Values.PaddingDimensions.LOGIN_SIDE_PADDING,
				Distribution = Distribution.VerticalStack,
				WidthMode = SizeMode.MatchContainer,
				HeightMode = SizeMode.Dynamic,
				HorizontalLayoutGravity = LayoutGravity.Center
			};

			verticalScroll.AddChild(baseContainer);

			// Tablets drop MatchContainer for a fixed width: with a shorter side of 800 and a
			// factor of 0.6 the stack is 480 wide, and the int cast drops any fraction.
			if (DeviceUtils.IsTablet)
			{
				baseContainer.WidthMode = SizeMode.Fixed;
				baseContainer.Width = (int)(Values.DefaultStyles.ScreenShorterSide * Values.Dimensions.TABLET_VIEW_PERCENT);
			}

			baseContainer.AddChild(new UIElement()
			{
				Height = 0
			});

			Cyrodor.UI.Core.API.UIElement.Image viewImage = Image.FromResource(isBrandSELLEZO ? Images.Logos : Images.LogoSyviRenSk);

			// ScaleToFill stretches the image to the full container width and a height of 200 on
			// tablets or 120 on phones, so its aspect ratio is not kept.
			Logo = new ImageElement()
			{
				Image = viewImage,
				Height = DeviceUtils.IsTablet ? 200 : 120,
				WidthMode = SizeMode.MatchContainer,				
				HorizontalLayoutGravity = LayoutGravity.Center,
				ContentMode = Cyrodor.UI.Core.API.UIElement.ContentMode.ScaleToFill
			};

			baseContainer.AddChild(Logo);

			// SELLEZO uses plain bold and other brands use italic bold, both at the large About
			// size.
			VersionInfo = new TextElement()
			{
				WidthMode = SizeMode.MatchContainer,
				HeightMode = SizeMode.MatchContent,
				TextColor = aboutColors.VersionText,
				Font = (isBrandSELLEZO ? Values.Fonts.BOLD : Values.Fonts.ITALIC_BOLD).WithSize(FontDimensions.ABOUT_TEXT_LARGE),
				HorizontalLayoutGravity = LayoutGravity.Center
			};

			baseContainer.AddChild(VersionInfo);

			var mainInformation = new TextElement()
			{
				Text = Strings.TextAbout,
				TextColor = aboutColors.DetailsText,
				Font = Fonts.NORMAL.WithSize(FontDimensions.ABOUT_TEXT_LARGE),
				WidthMode = SizeMode.MatchContainer,
				HeightMode = SizeMode.MatchContent,
				PaddingRight = 20,
				PaddingLeft = 20,
				HorizontalLayoutGravity = LayoutGravity.Center
			};
			// The whole TextAbout string is passed together with the part to emphasise and bold
			// attributes in the same colour, and the result replaces the element's attributed
			// text.
			mainInformation.AttributedText = mainInformation.MakeAttributedText(Strings.TextAbout, new string[] { Strings.TextAboutStyledText },
				new Cyrodor.UI.Core.API.Component.TextAttributes { TextColor = aboutColors.DetailsText, Font = Fonts.BOLD.WithSize(FontDimensions.ABOUT_TEXT_LARGE) });
			baseContainer.AddChild(mainInformation);

			// Only the SELLEZO brand shows this second paragraph.
			if (isBrandSELLEZO)
			{
				var mainInformation2 = new TextElement
				{
					Text = Strings.TextAbout2,
					TextColor = aboutColors.DetailsText,
					Font = Fonts.NORMAL.WithSize(FontDimensions.ABOUT_TEXT_LARGE),
					WidthMode = SizeMode.MatchContainer,
					HeightMode = SizeMode.MatchContent,
					HorizontalLayoutGravity = LayoutGravity.Center
				};

				mainInformation2.AttributedText = mainInformation2.MakeAttributedText(Strings.TextAbout2, new string[] { Strings.TextAbout2StyledText },
					new Cyrodor.UI.Core.API.Component.TextAttributes { TextColor = aboutColors.DetailsText, Font = Fonts.BOLD.WithSize(FontDimensions.ABOUT_TEXT_LARGE) });
				baseContainer.AddChild(mainInformation2);
			}

			// The same brand-chosen URL string is set both as plain text and as link-styled
			// attributed text.
			var url = isBrandSELLEZO ? Strings.KaraokeSELLEZOUrlAbout : Strings.KaraokeUrlAbout;

			Url = new TextElement
			{
				Text = url,
				WidthMode = SizeMode.MatchContainer,
				HeightMode = SizeMode.MatchContent,
				HorizontalLayoutGravity = LayoutGravity.Center
			};
			// Only the link style is applied here; this view attaches no tap handler to Url.
			var attributedLinkText = new AttributedText(url, TextStyle.LinkStyleText);
			Url.AttributedText = attributedLinkText;
			baseContainer.AddChild(Url);

			// This container is placed in the stack before its buttons exist; the buttons added
			// below appear inside it, below the URL.
			var optionsContainer = new UIElementStackContainer()
			{
				Orientation = Orientation.Vertical,
				WidthMode = SizeMode.MatchContainer,
				HeightMode = SizeMode.MatchContent
			};

			baseContainer.AddChild(optionsContainer);

			baseContainer.AddChild(new UIElement()
			{
				Height = 0
			});

			// Privacy policy is added first, so it sits above the licence agreement button.
			PrivacyPolicyButton = CreateButton(Strings.PrivacyPolicy);

			optionsContainer.AddChild(PrivacyPolicyButton);
			LicenseAgreementButton = CreateButton(Strings.EndUserLicenseAgreement);

			optionsContainer.AddChild(LicenseAgreementButton);

		}

		/// <summary>
		/// Builds one About button with upper-cased text, a bold medium font, no border, the shared
		/// generic corner radius and a left-to-right gradient between the two About button colours.
		/// </summary>
		private static ButtonElement CreateButton(string text)
		{
			var loginColors = AboutColors.GetInstance();
			var btn = new ButtonElement()
			{
				Text = text.ToUpper(),
				Font = Fonts.BOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
				WidthMode = SizeMode.MatchContainer,
				MarginTop = 10,
				HorizontalLayoutGravity = LayoutGravity.Center,
				BorderWidth = 0,
				CornerRadius = Values.StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius,
				GradientInfo = new GradientInfo
				{
					Orientation = GradientOrientation.LeftToRight,
					ColorList = new List<Cyrodor.UI.Core.API.Graphic.Color> {
						loginColors.ButtonGradientA,
						loginColors.ButtonGradientB,
					}
				}
			};

			// Text colours are set only for the normal and pressed states.
			btn.SetTextColorForState(AboutColors.GetInstance().ButtonTextNormal, ControlElementState.Normal);
			btn.SetTextColorForState(AboutColors.GetInstance().ButtonTextPressed, ControlElementState.Pressed);

			// On tablets the width switches to 0.7 of the container. Phones keep MatchContainer,
			// the same mode the initializer already set.
			if (DeviceUtils.IsTablet)
			{
				btn.WidthMode = SizeMode.PercentOfContainer;
				btn.WidthPercent = BUTTON_PERCENT;
			}
			else
			{
				btn.WidthMode = SizeMode.MatchContainer;
			}
			return btn;
		}
    }
}
