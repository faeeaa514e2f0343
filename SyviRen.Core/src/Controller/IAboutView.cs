/*
 * Declares the about screen's view holder: two buttons, a logo image and two text elements that a
 * controller fills or wires up.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.Core.Controller
{
    public interface IAboutView : IViewHolder
    {
        IButtonElement LicenseAgreementButton { get; }
        IImageElement Logo { get; }
        IButtonElement PrivacyPolicyButton { get; }
        ITextElement Url { get; }
        ITextElement VersionInfo { get; }
    }
}
