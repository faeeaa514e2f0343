/*
 * A read-only contract whose implementers must supply all seven getters: six colours and one
 * loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    /// <summary>
    /// Colours and loading style for the subscription screen.
    /// </summary>
    public interface ISubscriptionColors
    {
        Color Background { get; }

        Color FeatureText { get; }
        
        /// <summary>
        /// Unlike the others, this returns a LoadingBehaviourStyle rather than a Color.
        /// </summary>
        LoadingBehaviourStyle LoadingStyle { get;  }

        Color OtherInfoText { get;  }

        Color PriceInfoText { get; }

        Color PrivacyButton { get; }

        Color TitleText { get; }
    }
}
