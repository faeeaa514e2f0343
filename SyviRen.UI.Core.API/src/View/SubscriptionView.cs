/*
 * Builds a scrollable subscription screen: a fixed-width, horizontally centred constraint layout
 * holding an image, a title, a feature list, a product list, a price and tax note, legal text and
 * two underlined link texts. CreateViewContent creates every element and ties them together with
 * two constraint chains: a vertical one for the content stack and a horizontal one for the two
 * links near the bottom. The feature and product containers start empty. AddFeatures and
 * AddProducts fill them, and the two text setters replace texts, so all of these need
 * CreateViewContent to have assigned the fields first. The root container is created Invisible and
 * is exposed through Container.
 */
using System;
using System.Collections.Generic;
using SyviRen.UI.Core.API;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.Resources;
using Image = Cyrodor.UI.Core.API.UIElement.Image;
using Strings = SyviRen.UI.Core.Resources.Strings;
using Communication.Galaxie;

namespace SyviRen.UI.Core.API.View
{
    public class SubscriptionView : RetryView, Controller.ISubscriptionView
    {
        #region Constants

        /// <summary>
        /// Bottom margin of the legal text and left margin of the privacy link.
        /// </summary>
        private const int PADDING = 15;
        /// <summary>
        /// Used for the container's bottom padding, for the link chain's bottom margin, for the
        /// feature text's left padding, and halved (10 / 2 = 5) as the chain anchor height on
        /// Android.
        /// </summary>
        private const int PADDING_BOTTOM = 10;
        /// <summary>
        /// Container top padding; the title adds 3 to it, giving a bottom padding of 5.
        /// </summary>
        private const int PADDING_TOP = 2;
        /// <summary>
        /// Used for left and right padding, and below the image and the feature list.
        /// </summary>
        private const int SIDE_PADDING = 16;

        #endregion

        #region Fields
        /// <summary>
        /// Content width in pixels: the full shorter screen side on phones and 70% of it on
        /// tablets. For example, 800 on a tablet gives 560; the cast truncates any fraction.
        /// </summary>
        readonly int viewWidth = (int)(DefaultStyles.ScreenShorterSide * (DeviceUtils.IsTablet ? 0.7f : 1));

        /// <summary>
        /// Vertical stack of bullet rows built by AddFeature; it is null until CreateViewContent
        /// runs.
        /// </summary>
        private UIElementStackContainer featureContainer;
        private TextElement otherInfoText;
        /// <summary>
        /// Receives one ProductView per product from AddProducts, between the features and the tax
        /// note in the vertical chain.
        /// </summary>
        private UIElementStackContainer productContainer;
        /// <summary>
        /// Starts with the generic price and tax string; SetAboutPriceAndTaxTextCurrency swaps in a
        /// currency-specific one.
        /// </summary>
        private ITextElement taxesText;
        #endregion

        #region Properties

        /// <summary>
        /// The constraint container built in CreateViewContent; it is still Invisible when creation
        /// ends.
        /// </summary>
        public IUIElementContainer Container { get; private set; }
        /// <summary>
        /// Both links are plain underlined text elements; no tap handling is attached here, so
        /// callers use these properties to wire it.
        /// </summary>
        public ITextElement EULAButton { get; private set; }
        public ITextElement PrivacyButton { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Appends one bullet row per string, in list order. Calling it twice adds the rows twice,
        /// and a null list throws when the loop starts.
        /// </summary>
        public void AddFeatures(List<string> features)
        {
            foreach (string feature in features)
            {
                AddFeature(feature);
            }
        }

        /// <summary>
        /// Each ProductView receives its zero-based position from the running counter, so three
        /// products get 0, 1 and 2. The counter restarts at 0 on every call, so a second call
        /// appends views that reuse those indexes. Every view shares the same purchaseAction.
        /// </summary>
        public void AddProducts(IReadOnlyList<KaraokeProduct> products, Action<KaraokeProduct> purchaseAction)
        {
            var i = 0;
            foreach (KaraokeProduct product in products)
            {
                ProductView productView = new ProductView(i++);
                // The view is built before the product data is set on it.
                productView.CreateView();
                productView.SetProductInformation(product, purchaseAction);
                productContainer.AddChild(productView);
            }
        }

        public void SetAboutPriceAndTaxTextCurrency(string currency)
        {
            // A null or empty currency keeps whatever text is already shown, which is the generic
            // string from creation.
            if (!string.IsNullOrEmpty(currency))
            {
                // Inserts the currency into the resource string's placeholder, formatted with the
                // current culture.
                taxesText.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.SubscribeAboutPriceAndTaxesRecurly, currency);
            }
        }

        /// <summary>
        /// Read from the subscription colour singleton once, when the view is constructed.
        /// </summary>
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = SubscriptionColors.GetInstance().LoadingStyle;

        /// <summary>
        /// Replaces the platform-chosen legal text set in CreateViewContent.
        /// </summary>
        public void SetOtherInfoText(string text)
        {
            otherInfoText.Text = text;
        }

        #endregion

        #region Creation of the view

        protected override void CreateViewContent()
        {
            // The brand flag selects fonts and text alignment below.
            var isUk = AppType.Brand == AppBrand.UK;
            ISubscriptionColors colors = SubscriptionColors.GetInstance();

            View.BackgroundColor = colors.Background;

            // The scroll view fills the screen, so a content column taller than the screen can
            // scroll.
            VerticalScrollElement scrollView = new VerticalScrollElement
            {
                HeightMode = SizeMode.Match,
                WidthMode = SizeMode.Match,
            };
            View.AddChild(scrollView);

            // The column is viewWidth wide and centred inside the scroll view, with side padding
            // of 16.
            ConstraintContainer constraintContainer = new ConstraintContainer
            {
                HeightMode = SizeMode.Match,
                Width = viewWidth,
                PaddingTop = PADDING_TOP,
                PaddingBottom = PADDING_BOTTOM,
                PaddingLeft = SIDE_PADDING,
                PaddingRight = SIDE_PADDING,
                HorizontalLayoutGravity = LayoutGravity.Center,
                Visibility = Visibility.Invisible
            };
            scrollView.AddChild(constraintContainer);
            Container = constraintContainer;

            // Anchor of the horizontal chain that lays out the EULA and privacy links side by
            // side.
            ChainElement topChainElement = new ChainElement
            {
                WidthMode = SizeMode.Match,
                Orientation = Orientation.HORIZONTAL,
                ChainSpread = ChainSpread.SPREAD
            };
            constraintContainer.AddChild(topChainElement);

            // Anchor of the vertical chain for the main content; its height mode is changed below
            // depending on the platform.
            ChainElement bottomChainElement = new ChainElement
            {
                WidthMode = SizeMode.Match,
                HeightMode = SizeMode.Fixed,
                Orientation = Orientation.VERTICAL,
                ChainSpread = ChainSpread.SPREAD,
                Alignement = Gravity.CENTER,
            };
            constraintContainer.AddChild(bottomChainElement);

            ImageElement imageElement = new ImageElement
            {
                Height = 200,
                Width = 200,
                Image = Image.FromResource(Images.SubscriptionImage),
                PaddingBottom = SIDE_PADDING
            };
            constraintContainer.AddChild(imageElement);

            // The bottom padding works out to PADDING_TOP + 3 = 5.
            TextElement titleText = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.Match,
                Text = Strings.SubscribeTitle,
                TextAlignment = TextAlignment.TEXT_ALIGNMENT_CENTER,
                Font = Fonts.ITALIC_BLACK.WithSize(FontDimensions.XXXLARGE_FONT_SIZE),
                TextColor = colors.TitleText,
                PaddingBottom = PADDING_TOP + 3
            };
            constraintContainer.AddChild(titleText);

            featureContainer = new UIElementStackContainer
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.Wrap,
                Orientation = Orientation.VERTICAL,
                Gravity = Gravity.LEFT,
                Distribution = Distribution.LEFT,
                PaddingBottom = SIDE_PADDING
            };
            constraintContainer.AddChild(featureContainer);

            // UK uses a small normal font here; other brands use a medium bold font.
            taxesText = new TextElement
            {
                Text = Strings.SubscribeAboutPriceAndTaxes,
                TextAlignment = TextAlignment.TEXT_ALIGNMENT_CENTER,
                Font = isUk ? Fonts.NORMAL.WithSize(FontDimensions.SMALL_FONT_SIZE) : Fonts.BOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextColor = colors.PriceInfoText,
                WidthMode = SizeMode.Match,
                HeightMode = SizeMode.Wrap,
                VerticalLayoutGravity = LayoutGravity.End
            };
            constraintContainer.AddChild(taxesText);

            // The platform picks the legal string; the brand picks the alignment and the font
            // weight.
            otherInfoText = new TextElement
            {
                Text = DeviceUtils.Platform == Platform.iOS ? Strings.SubscribeLegalInfoIOS : Strings.SubscribeLegalInfoAndroid,
                TextAlignment = isUk ? TextAlignment.TEXT_ALIGNMENT_CENTER : TextAlignment.TEXT_ALIGNMENT_TEXT_START,
                Font = (isUk ? Fonts.NORMAL : Fonts.SEMIBOLD).WithSize(FontDimensions.XXSMALL_FONT_SIZE),
                TextColor = colors.OtherInfoText,
                WidthMode = SizeMode.Match,
                HeightMode = SizeMode.Wrap,
                VerticalLayoutGravity = LayoutGravity.End,
                MarginBottom = PADDING,
            };
            constraintContainer.AddChild(otherInfoText);

            // Lines = 1 keeps each link on a single line so that both fit in one horizontal row.
            EULAButton = new TextElement
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                TextAlignment = TextAlignment.TEXT_ALIGNMENT_CENTER,
                Lines = 1,
                AttributedText = new AttributedText(Strings.EndUserLicenseAgreement, TextStyle.UnderlinedText)
            };
            constraintContainer.AddChild(EULAButton);

            PrivacyButton = new TextElement
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                TextAlignment = TextAlignment.TEXT_ALIGNMENT_CENTER,
                Lines = 1,
                MarginLeft = PADDING,
                AttributedText = new AttributedText(Strings.PrivacyPolicy, TextStyle.UnderlinedText)
            };
            constraintContainer.AddChild(PrivacyButton);
            
            productContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.Match,
                HeightMode = SizeMode.Wrap,
                Orientation = Orientation.VERTICAL
            };
            constraintContainer.AddChild(productContainer);

            // On Android both anchors get a fixed height of 10 / 2 = 5; on other platforms they
            // wrap their content.
            if (DeviceUtils.Platform == Platform.Android)
            {
                topChainElement.Height = PADDING_BOTTOM / 2;
                bottomChainElement.Height = PADDING_BOTTOM / 2;
            }
            else
            {
                topChainElement.HeightMode = SizeMode.Wrap;
                bottomChainElement.HeightMode = SizeMode.Wrap;
            }

            // The set is cloned from the container after all children are added, so the calls
            // below edit the existing constraints. ApplyTo then writes them back.
            SCConstraintSet constraintSet = new SCConstraintSet();
            constraintSet.Clone(constraintContainer);
            constraintSet.ConstrainHeight(bottomChainElement, -1); // bottom chain may go over the screen height
            // Both links share the top of the horizontal anchor, which aligns them on one row.
            constraintSet.Connect(EULAButton, ConstraintSide.TOP, topChainElement, ConstraintSide.TOP);
            constraintSet.Connect(PrivacyButton, ConstraintSide.TOP, topChainElement, ConstraintSide.TOP);
            // Pins the top of the vertical anchor, passing null as the target element.
            constraintSet.Connect(bottomChainElement, ConstraintSide.TOP, null, ConstraintSide.TOP); 
            constraintSet.Connect(bottomChainElement, ConstraintSide.BOTTOM, topChainElement, ConstraintSide.TOP);  // for chains to be connected
			// Keeps the link row 10 above the bottom edge.
			constraintSet.Connect(topChainElement, ConstraintSide.BOTTOM, null, ConstraintSide.BOTTOM, PADDING_BOTTOM);
            constraintSet.CreateChain(topChainElement, new IUIElement[] {EULAButton, PrivacyButton }); // Horizontal chain
            // The array order sets the on-screen order: image, title, features, products, tax
            // note, then legal text.
            constraintSet.CreateChain(bottomChainElement, new IUIElement[] { imageElement, titleText, featureContainer, productContainer, taxesText, otherInfoText }); // Vertical chain
			constraintSet.ApplyTo(constraintContainer);
        }

        /// <summary>
        /// Builds one horizontal row: a bullet image sized to the extra-small font size, followed
        /// by bold feature text padded 10 to its left, both vertically centred. The brand chooses
        /// the bullet image. The row is added to featureContainer, so CreateViewContent must have
        /// run first.
        /// </summary>
        private void AddFeature(string feature)
        {
            ISubscriptionColors colors = SubscriptionColors.GetInstance();
            var isUk = AppType.Brand == AppBrand.UK;
            UIElementStackContainer container = new UIElementStackContainer
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                HorizontalLayoutGravity = LayoutGravity.Start,
                Orientation = Orientation.HORIZONTAL
            };
            featureContainer.AddChild(container);
            ImageElement imageElement = new ImageElement
            {
                Image = Image.FromResource(isUk ? Images.DotSellezo : Images.DotSk),
                ContentMode = ContentMode.CENTER_INSIDE,
                Width = FontDimensions.XXSMALL_FONT_SIZE,
                Height = FontDimensions.XXSMALL_FONT_SIZE,
                VerticalLayoutGravity = LayoutGravity.Center
            };
            container.AddChild(imageElement);
            TextElement textElement = new TextElement
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                Text = feature,
                Font = Fonts.BOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextColor = colors.FeatureText,
                TextAlignment = TextAlignment.TEXT_ALIGNMENT_TEXT_START,
                PaddingLeft = PADDING_BOTTOM,
                VerticalLayoutGravity = LayoutGravity.Center
            };
            container.AddChild(textElement);
        }

        #endregion
    }
}
