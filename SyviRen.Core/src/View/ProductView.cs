/*
 * Lays out one product as a vertical stack of a centered bold title, a centered price and a
 * full-width subscribe button, then fills them from a KaraokeProduct. CreateView must run before
 * SetProductInformation, which writes into the three elements CreateView creates; called earlier,
 * it hits null fields.
 */
using System;
using SyviRen.Core.Model;
using SyviRen.Core.Resources;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.View
{
    /// <summary>
    /// One store product on the subscription screen: its title and price, and a button that
    /// buys it.
    /// </summary>
    public class ProductView : UIElementStackContainer
    {
        private ButtonElement buyButton;
        private TextElement priceText;
        private TextElement titleText;

        public ProductView(int index)
        {
            Index = index;
        }

        /// <summary>
        /// The product's place in the list shown.
        /// </summary>
        public int Index { get; }

        public void CreateView()
        {
            Orientation = Orientation.Vertical;
            WidthMode = SizeMode.MatchParent;
            HeightMode = SizeMode.Wrap;
            // A MatchParent width with a Wrap height lets the product grow to fit its three
            // children, with a small gap above each product.
            MarginTop = MarginDimensions.SMALL_MARGIN;

            titleText = new TextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                TextAlignment = TextAlignment.Center,
                Font = Fonts.BOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE)
            };
            AddChild(titleText);

            priceText = new TextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                TextAlignment = TextAlignment.Center,
                Font = Fonts.NORMAL.WithSize(FontDimensions.MEDIUM_FONT_SIZE)
            };
            AddChild(priceText);

            buyButton = new ButtonElement
            {
                WidthMode = SizeMode.MatchParent,
                Height = Dimensions.EXTERNAL_LOGIN_BUTTON_HEIGHT,
                Text = Strings.SubscribeNow.ToUpper()
            };
            AddChild(buyButton);
        }

        public void SetProductInformation(KaraokeProduct product, Action<KaraokeProduct> purchaseAction)
        {
            // Title and price are copied as given; with an introductory price of 0.99 and a price
            // of 4.99, the price line reads "0.99 / 4.99".
            titleText.Text = product.Title;
            // An introductory price is shown before the regular one it turns into.
            priceText.Text = product.HasIntroductoryPrice ? $"{product.IntroductoryPrice} / {product.Price}" : product.Price;
            // The product is captured in the click action, and a null purchaseAction makes the tap
            // do nothing.
            buyButton.SetClickAction(() => purchaseAction?.Invoke(product), true);
        }
    }
}
