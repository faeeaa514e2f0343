/*
 * Declares the communication agreement screen: contact-us and continue buttons plus three
 * CheckboxItem opt-ins that the controller reads or sets.
 */
using SyviRen.Core.Component;
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller.Login
{
    public interface ICommunicationAgreementView : IViewHolder
    {
        IButtonElement ContactUsButton { get; }
        IButtonElement ContinueButton { get; }
        CheckboxItem SKNewsletterCheckBox { get; }
        CheckboxItem SKOffersCheckBox { get; }
        CheckboxItem CyrodorOffersCheckBox { get; }
    }
}
