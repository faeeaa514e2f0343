/*
 * Runs the EULA agreement step of the sign-in flow. Its three buttons hand off to model commands
 * that open the EULA, open the privacy policy, or, on accept, move on to the special offers
 * agreement. The page removes the header's left navigation item and hides the burger and overlay
 * menu buttons each time it resumes. OnBackPressed returns true without acting on the press.
 */
using System;
using SyviRen.UI.Core.API.Model.Login;
using SyviRen.UI.Core.Implementation;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.Resources;
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public class EulaAgreementController : SKFlowController<EulaAgreementModel, IEulaAgreementView>
    {
        public EulaAgreementController(EulaAgreementModel model, IEulaAgreementView viewHolder, ControllerConstructorParams constructorParams) :
            base(model, viewHolder, constructorParams)
        {
            PageID = "Page_EulaAgreement";
        }

        /// <summary>
        /// Only the Prilavo brand keeps the title's original casing; every other brand shows it
        /// upper-cased.
        /// </summary>
        public override string Title => AppType.Brand == AppBrand.Prilavo ? Strings.AgreementTitle : Strings.AgreementTitle.ToUpper();

        public override bool OnBackPressed()
        {
            return true;
        }

        protected override void OnCreateHeaderComponents()
        {
            HeaderComponents.LeftNavigationItem = null;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Re-applied on every resume rather than once, so the menu buttons are hidden again
            // whenever this page comes back to the front.
            var header = (SKHeader)NavigationController.Header;
            header.BurgerButtonVisible = false;
            header.OverlayMenuButtonVisible = false;
        }

        protected override void SetupView()
        {
            base.SetupView();

            // Wired after base.SetupView so the view holder's buttons are set up before click
            // actions are attached.
            ViewHolder.EulaButton.SetClickAction(Model.GoToEULA);
            ViewHolder.PrivacyPolicyButton.SetClickAction(Model.GoToPrivacyPolicy);
            ViewHolder.AcceptButton.SetClickAction(Model.CommandNavigateToSpecialOffersAgreement);
        }
    }
}
