/*
 * Builds a subscription screen inside a vertical scroll element, where a horizontally centred
 * constraint container, initially Gone, holds a picture, a title, a feature list, a product list,
 * price and legal texts, and two underlined link texts. CreateViewContent creates every element
 * and stores the feature stack, the product stack and both texts in fields, so AddFeatures,
 * AddProducts and the text setters must only be called after it has run. Colours come from
 * SubscriptionColors, and fonts, alignment and the dot picture depend on whether the brand is
 * SELLEZO.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Communication.Galaxie;

using SyviRen.Core.Component;
using SyviRen.Core.Constants;
using SyviRen.Core.Controller;
using SyviRen.Core.Model;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.View
{
	public class SubscriptionView : RetryView, ISubscriptionView
	{
		private const int PADDING = 15;
		private const int PADDING_BOTTOM = 10;
		private const int PADDING_TOP = 2;
		private const int SIDE_PADDING = 16;

		public IUIElementContainer Container { get; private set; }
		public ITextElement EULAButton { get; private set; }
		public ITextElement PrivacyButton { get; private set; }
		protected override ILoadingBehaviourStyle LoaderStyle { get; } = SubscriptionColors.GetInstance().LoadingStyle;
		/// <summary>
		/// Computed once when the view is constructed: the screen's shorter side, scaled to 70% on
		/// tablets, so a shorter side of 1000 gives 700 on a tablet and 1000 on a phone, with the
		/// (int) cast dropping any fraction.
		/// </summary>
		private readonly int viewWidth = (int)(DefaultStyles.ScreenShorterSide * (DeviceUtils.IsTablet ? 0.7f : 1));

		private UIElementStackContainer featureContainer;
		private TextElement otherInfoText;
		private UIElementStackContainer productContainer;
		private ITextElement taxesText;

		public void AddFeatures(List<string> features)
		{
			foreach (var feature in features)
			{
				AddFeature(feature);
			}
		}

		/// <summary>
		/// Appends one ProductView per product to the product stack, after any that are already
		/// there; each view gets its creation index, its product and the shared purchaseAction.
		/// </summary>
		public void AddProducts(IReadOnlyList<KaraokeProduct> products, Action<KaraokeProduct> purchaseAction)
		{
			var i = 0;

			foreach (var product in products)
			{
				// The index starts at 0 on every call, so three products are numbered 0, 1 and 2,
				// and a second call numbers its products from 0 again.
				var productView = new ProductView(i++);
				productView.CreateView();
				productView.SetProductInformation(product, purchaseAction);
				productContainer.AddChild(productView);
			}
		}

		/// <summary>
		/// A null or empty currency leaves the current taxes text unchanged, which at first is the
		/// plain SubscribeAboutPriceAndTaxes string; otherwise the text is replaced by the Recurly
		/// template filled with the currency in the current culture.
		/// </summary>
		public void SetAboutPriceAndTaxTextCurrency(string currency)
		{
			if (!string.IsNullOrEmpty(currency))
			{
				taxesText.Text = string.Format(CultureInfo.CurrentCulture, Strings.SubscribeAboutPriceAndTaxesRecurly, currency);
			}
		}

		public void SetOtherInfoText(string text)
		{
			otherInfoText.Text = text;
		}

		/// <summary>
		/// Concatenates onto whatever is already shown, which starts as the platform's legal text,
		/// so call SetOtherInfoText first to replace the text rather than extend it.
		/// </summary>
		public void AppendToOtherInfoText(string text)
		{
			otherInfoText.Text += text;
		}

		protected override void CreateViewContent()
		{
			var isSellezo = AppType.Brand == AppBrand.SELLEZO;
			var colors = SubscriptionColors.GetInstance();

			View.BackgroundColor = colors.Background;

			var scrollContainer = new VerticalScrollElement
			{
				HeightMode = SizeMode.MatchParent,
				WidthMode = SizeMode.MatchParent,
			};

			View.AddChild(scrollContainer);

			// Fixed at viewWidth and centred horizontally, with padding of 2 at the top, 10 at the
			// bottom and 16 on each side; it starts Gone and is published through Container.
			var uiContainer = new ConstraintContainer
			{
				HeightMode = SizeMode.MatchParent,
				Width = viewWidth,
				PaddingTop = PADDING_TOP,
				PaddingBottom = PADDING_BOTTOM,
				PaddingLeft = SIDE_PADDING,
				PaddingRight = SIDE_PADDING,
				HorizontalLayoutGravity = LayoutGravity.Center,
				Visibility = Visibility.Gone
			};

			scrollContainer.AddChild(uiContainer);

			Container = uiContainer;

			// This spacer holds the bottom row: EULAButton and PrivacyButton are chained
			// horizontally along it and top-aligned with it.
			var topSpacer = new ChainElement
			{
				WidthMode = SizeMode.MatchParent,
				Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal,
				ChainSpread = ChainSpread.Spread
			};

			uiContainer.AddChild(topSpacer);

			// This spacer fills the height above the link row and carries the vertical chain of
			// the main content, set to ChainSpread.Spread.
			var bottomSpacer = new ChainElement
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Fix,
				Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Vertical,
				ChainSpread = ChainSpread.Spread,
				Alignement = Gravity.End
			};

			uiContainer.AddChild(bottomSpacer);

			var image = new ImageElement
			{
				Height = 200,
				Width = 200,
				Image = Image.FromResource(Images.SubscriptionImage),
				PaddingBottom = SIDE_PADDING,
			};

			uiContainer.AddChild(image);

			var productTitle = new TextElement
			{
				HeightMode = SizeMode.Wrap,
				WidthMode = SizeMode.MatchParent,
				Text = Strings.SubscribeTitle,
				TextAlignment = TextAlignment.Center,
				Font = Fonts.ITALIC_BLACK.WithSize(FontDimensions.XXXLARGE_FONT_SIZE),
				TextColor = colors.TitleText,
				PaddingBottom = 5
			};

			uiContainer.AddChild(productTitle);

			featureContainer = new UIElementStackContainer
			{
				HeightMode = SizeMode.Wrap,
				WidthMode = SizeMode.Wrap,
				Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Vertical,
				Gravity = Gravity.Start,
				Distribution = Distribution.None,
				PaddingBottom = SIDE_PADDING
			};

			uiContainer.AddChild(featureContainer);

			// Keeps the default price text until SetAboutPriceAndTaxTextCurrency receives a
			// non-empty currency; SELLEZO uses a small normal font, and other brands use a medium
			// bold one.
			taxesText = new TextElement
			{
				Text = Strings.SubscribeAboutPriceAndTaxes,
				TextAlignment = TextAlignment.Center,
				Font = isSellezo ? Fonts.NORMAL.WithSize(FontDimensions.SMALL_FONT_SIZE) : Fonts.BOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
				TextColor = colors.PriceInfoText,
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				VerticalLayoutGravity = LayoutGravity.End
			};

			uiContainer.AddChild(taxesText);

			// Starts with the iOS or the Android legal text depending on the platform;
			// MarginBottom PADDING (15) separates it from the link row below.
			otherInfoText = new TextElement
			{
				Text = DeviceUtils.Platform == Platform.IOS ? Strings.SubscribeLegalInfoIOS : Strings.SubscribeLegalInfoAndroid,
				TextAlignment = isSellezo ? TextAlignment.Center : TextAlignment.Left,
				Font = (isSellezo ? Fonts.NORMAL : Fonts.SEMIBOLD).WithSize(FontDimensions.XXSMALL_FONT_SIZE),
				TextColor = colors.OtherInfoText,
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				VerticalLayoutGravity = LayoutGravity.End,
				MarginBottom = PADDING
			};

			uiContainer.AddChild(otherInfoText);

			EULAButton = new TextElement
			{
				WidthMode = SizeMode.Wrap,
				HeightMode = SizeMode.Wrap,
				TextAlignment = TextAlignment.Center,
				Lines = 1,
				AttributedText = new AttributedText(Strings.EndUserLicenseAgreement, TextStyle.UnderlinedText),
				TextColor = colors.PrivacyButton
			};

			uiContainer.AddChild(EULAButton);

			PrivacyButton = new TextElement
			{
				WidthMode = SizeMode.Wrap,
				HeightMode = SizeMode.Wrap,
				TextAlignment = TextAlignment.Center,
				Lines = 1,
				MarginLeft = PADDING,
				AttributedText = new AttributedText(Strings.PrivacyPolicy, TextStyle.UnderlinedText),
				TextColor = colors.PrivacyButton
			};

			uiContainer.AddChild(PrivacyButton);

			productContainer = new UIElementStackContainer
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Vertical,
			};

			uiContainer.AddChild(productContainer);

			if (DeviceUtils.Platform == Platform.Android)
			{
				topSpacer.Height = 5;
				bottomSpacer.Height = 5;
			}
			else
			{
				topSpacer.HeightMode = SizeMode.Wrap;
				bottomSpacer.HeightMode = SizeMode.Wrap;
			}

			// The set is cloned from uiContainer after every child has been added, is edited
			// below, and is written back with ApplyTo at the end.
			var constraintSet = new SCConstraintSet();
			constraintSet.Clone(uiContainer);

			constraintSet.ConstrainHeight(bottomSpacer, -1);

			constraintSet.Connect(EULAButton, ConstraintSide.Top, topSpacer, ConstraintSide.Top, 0);
			constraintSet.Connect(PrivacyButton, ConstraintSide.Top, topSpacer, ConstraintSide.Top, 0);

			// bottomSpacer spans from the top edge, given by a null target, down to the top of
			// topSpacer, whose bottom sits PADDING_BOTTOM (10) above the bottom edge; the content
			// column therefore fills everything above the link row.
			constraintSet.Connect(bottomSpacer, ConstraintSide.Top, null, ConstraintSide.Top, 0);
			constraintSet.Connect(bottomSpacer, ConstraintSide.Bottom, topSpacer, ConstraintSide.Top, 0);
			constraintSet.Connect(topSpacer, ConstraintSide.Bottom, null, ConstraintSide.Bottom, PADDING_BOTTOM);

			constraintSet.CreateChain(topSpacer, new IUIElement[] { EULAButton, PrivacyButton }, null);
			// Content order from top to bottom is image, title, features, products, taxes text,
			// legal text, so the products sit above the price texts even though they were added to
			// the container last.
			constraintSet.CreateChain(bottomSpacer, new IUIElement[] { image, productTitle, featureContainer, productContainer, taxesText, otherInfoText }, null);

			constraintSet.ApplyTo(uiContainer);
		}

		/// <summary>
		/// Builds one horizontal row, a brand-specific dot picture sized to XXSMALL_FONT_SIZE
		/// followed by the text, and adds it to featureContainer, so CreateViewContent must have
		/// run first.
		/// </summary>
		private void AddFeature(string feature)
		{
			var colors = SubscriptionColors.GetInstance();
			var isSellezo = AppType.Brand == AppBrand.SELLEZO;
			var container = new UIElementStackContainer
			{
				WidthMode = SizeMode.Wrap,
				HeightMode = SizeMode.Wrap,
				HorizontalLayoutGravity = LayoutGravity.Start,
				Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal
			};

			featureContainer.AddChild(container);

			var image = new ImageElement
			{
				Image = Image.FromResource(isSellezo ? Images.DotSellezo : Images.DotSk),
				ContentMode = ContentMode.AspectFit,
				Width = FontDimensions.XXSMALL_FONT_SIZE,
				Height = FontDimensions.XXSMALL_FONT_SIZE,
				VerticalLayoutGravity = LayoutGravity.Center
			};

			container.AddChild(image);
			// PADDING_BOTTOM (10) is reused here as the gap between the dot and the text.
			var textView = new TextElement
			{
				WidthMode = SizeMode.Wrap,
				HeightMode = SizeMode.Wrap,
				Text = feature,
				Font = Fonts.BOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
				TextColor = colors.FeatureText,
				TextAlignment = TextAlignment.Left,
				PaddingLeft = PADDING_BOTTOM,
				VerticalLayoutGravity = LayoutGravity.Center
			};

			container.AddChild(textView);
		}
	}
}
