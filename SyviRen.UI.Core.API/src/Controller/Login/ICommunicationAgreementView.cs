/*
 * Declares the communication agreement view, with contact-us and continue buttons and three
 * checkbox items for newsletter and offer consent.
 */
using SyviRen.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;
using System;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public interface ICommunicationAgreementView : IViewHolder, IDisposable
    {
        IButtonElement ContactUsButton { get; }
        IButtonElement ContinueButton { get; }
        CheckboxItem SKNewsletterCheckBox { get; }
        CheckboxItem SKOffersCheckBox { get; }
        CheckboxItem CyrodorOffersCheckBox { get; }
    }
}
