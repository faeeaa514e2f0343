/*
 * Runs the communication-consent step of the login flow. The continue button hands the newsletter
 * and offers checkbox states to the model, and a contact-us button opens contact info. While the
 * page shows, the header has no left item and no burger or overlay menu button, and back presses
 * are consumed. Once the model reports the agreement done, the page removes itself from the
 * navigation stack after its pause transition ends, so the flow cannot come back to it.
 */
using System;
using Communication.Galaxie;
using SyviRen.Core.Component;
using SyviRen.Core.Model.Login;
using SyviRen.Core.Navigation;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Controller.Login
{
    public class CommunicationAgreementController : SKFlowController<CommunicationAgreementModel, ICommunicationAgreementView>
    {
        public CommunicationAgreementController(CommunicationAgreementModel model, ICommunicationAgreementView viewHolder,
            ControllerConstructorParams constructorParams)
            : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_CommunicationAgreement";
        }

        /// <summary>
        /// Title is upper-cased for every brand except Cyrodor.
        /// </summary>
        public override string Title => AppType.Brand == AppBrand.Cyrodor ? Strings.CommunicationAgreementTitle : Strings.CommunicationAgreementTitle.ToUpper();

        /// <summary>
        /// Reports every back press as handled without acting on it, which keeps the user on this
        /// step.
        /// </summary>
        public override bool OnBackPressed() => true;


        protected override void OnCreateHeaderComponents()
        {
            // No left navigation item, so the header offers no way back out of the step.
            HeaderComponents.LeftNavigationItem = null;
        }

        protected override void OnPauseTransitionCompleted()
        {
            base.OnPauseTransitionCompleted();
            // Removal waits until the pause transition has completed, so the page leaves the stack
            // only after the next page has taken over.
            if (Model.AgreementDone)
            {
                NavigationController.Controllers.Remove(this);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The cast expects the shared header to be an SKHeader; both menu buttons stay hidden
            // for the length of this step.
            var header = (SKHeader) NavigationController.Header;
            header.BurgerButtonVisible = false;
            header.OverlayMenuButtonVisible = false;
        }

        protected override void SetupView()
        {
            base.SetupView();

            // Cyrodor brand offers a third consent box; other brands submit only the two shared
            // ones.
            if (AppType.Brand == AppBrand.Cyrodor)
            {
                ViewHolder.ContinueButton.SetClickAction(() => Model.CommandContinueSELLEZO(ViewHolder.SKNewsletterCheckBox.IsSelected,
                    ViewHolder.SKOffersCheckBox.IsSelected, ViewHolder.CyrodorOffersCheckBox.IsSelected));
            }
            else
            {
                ViewHolder.ContinueButton.SetClickAction(() => Model.CommandContinueSK(
                    ViewHolder.SKNewsletterCheckBox.IsSelected, ViewHolder.SKOffersCheckBox.IsSelected));
            }

            ViewHolder.ContactUsButton.SetClickAction(Model.GoToContactUsInfo);
        }
    }
}
