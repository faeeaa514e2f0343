/*
 * Declares the subscription screen view. Callers fill it with feature strings and a read-only
 * product list, set its price and other info texts, and reach its container and legal buttons.
 */
using SyviRen.UI.Core.API.Model;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.Controller
{
    public interface ISubscriptionView : IViewHolder, IDisposable
    {
        void AddFeatures(List<string> features);
        /// <summary>
        /// A single callback serves the whole list, and it takes a KaraokeProduct argument.
        /// </summary>
        void AddProducts(IReadOnlyList<KaraokeProduct> subscriptionModelProductList, Action<KaraokeProduct> purchaseAction);
        void SetAboutPriceAndTaxTextCurrency(string text);
        void SetOtherInfoText(string text);

        IUIElementContainer Container { get; }
        ITextElement EULAButton { get; }
        ITextElement PrivacyButton { get; }
    }
}
