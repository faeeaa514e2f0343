/*
 * Runs the licence-agreement step of the login flow. Two buttons open the EULA and the privacy
 * policy through the model, and the accept button asks the model to move on to the special offers
 * agreement. While the page shows, the header has no left item and no burger or overlay menu
 * button, and back presses are consumed.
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
    public class EulaAgreementController : SKFlowController<EulaAgreementModel, IEulaAgreementView>
    {
        public EulaAgreementController(EulaAgreementModel model, IEulaAgreementView viewHolder, ControllerConstructorParams constructorParams)
            : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_EulaAgreement";
        }

        /// <summary>
        /// Upper-cased title for every brand except Cyrodor.
        /// </summary>
        public override string Title => AppType.Brand == AppBrand.Cyrodor ? Strings.AgreementTitle : Strings.AgreementTitle.ToUpper();

        /// <summary>
        /// Every back press is reported as handled, so back does not leave this step; accepting is
        /// the way forward.
        /// </summary>
        public override bool OnBackPressed() => true;

        protected override void OnCreateHeaderComponents()
        {
            HeaderComponents.LeftNavigationItem = null;
        }


        protected override void OnResume()
        {
            base.OnResume();
            // The cast expects the shared header to be an SKHeader.
            var header = (SKHeader) NavigationController.Header;
            header.BurgerButtonVisible = false;
            header.OverlayMenuButtonVisible = false;
        }

        protected override void SetupView()
        {
            base.SetupView();
            ViewHolder.EulaButton.SetClickAction(Model.GoToEULA);
            ViewHolder.PrivacyPolicyButton.SetClickAction(Model.GoToPrivacyPolicy);
            ViewHolder.AcceptButton.SetClickAction(Model.CommandNavigateToSpecialOffersAgreement);
        }
    }
}
