/*
 * Declares the subscription screen colors for the background, title, features, price info, other
 * info and the privacy button, plus a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface ISubscriptionColors
    {
        Color Background { get; }
        Color FeatureText { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
        Color OtherInfoText { get; }
        Color PriceInfoText { get; }
        Color PrivacyButton { get; }
        Color TitleText { get; }
    }
}
