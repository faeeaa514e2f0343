/*
 * Declares the EULA agreement view, with accept, EULA and privacy policy buttons.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;
using System;


namespace SyviRen.UI.Core.API.Controller.Login
{
    public interface IEulaAgreementView: IViewHolder, IDisposable
    {
        IButtonElement AcceptButton { get; }
        IButtonElement EulaButton { get; }
        IButtonElement PrivacyPolicyButton { get; }
     }
}
