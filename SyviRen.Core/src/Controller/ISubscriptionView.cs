/*
 * Declares the subscription screen contract. The controller fills it with feature strings and a
 * product list, passing a purchase callback that receives the chosen KaraokeProduct. It also sets
 * or appends the info texts.
 */
using System.Collections.Generic;
using SyviRen.Core.Model;
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Controller
{
    public interface ISubscriptionView : IViewHolder
    {
        IUIElementContainer Container { get; }
        ITextElement EULAButton { get; }
        ITextElement PrivacyButton { get; }

        void AddFeatures(List<string> features);
        void AddProducts(IReadOnlyList<KaraokeProduct> subscriptionModelProductList, System.Action<KaraokeProduct> purchaseAction);
        void SetAboutPriceAndTaxTextCurrency(string text);
        void SetOtherInfoText(string text);
        /// <summary>
        /// Adds to the text rather than replacing it, so a call to SetOtherInfoText made afterwards
        /// discards what was appended.
        /// </summary>
        void AppendToOtherInfoText(string text);
    }
}
