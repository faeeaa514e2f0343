/*
 * About screen elements: logo, version text, a URL text and buttons for the license agreement and
 * privacy policy.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IAboutView : IViewHolder
    {
        IImageElement Logo { get; }
        ITextElement VersionInfo { get; }
        ITextElement Url { get; }
        IButtonElement LicenseAgreementButton { get; }
        IButtonElement PrivacyPolicyButton { get; }
    }
}
