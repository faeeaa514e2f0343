/*
 * Declares the EULA agreement screen: an accept button plus buttons for the EULA and the privacy
 * policy.
 */
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller.Login
{
    public interface IEulaAgreementView : IViewHolder
    {
        IButtonElement AcceptButton { get; }
        IButtonElement EulaButton { get; }
        IButtonElement PrivacyPolicyButton { get; }
    }
}
