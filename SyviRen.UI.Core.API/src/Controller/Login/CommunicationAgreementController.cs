/*
 * Runs the login-flow page where the user chooses communication consents and then continues. The
 * title is used as-is for brand SM1 and upper-cased for other brands. Back presses return true
 * without navigating, the left navigation item is removed, and the header's burger and
 * overlay-menu buttons are hidden each time the page resumes. The Continue button sends the
 * checkbox states to a brand-specific model command. Once the model reports the agreement as done,
 * the page removes itself from the navigation stack after its pause transition finishes, so going
 * back cannot reach it again.
 */
using SyviRen.UI.Core.API.Model.Login;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.Implementation;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.Implementation.View.Style.Property;
using Cyrodor.UI.Core.Implementation.View.Style.Property.Builder;
using Communication.Galaxie;
using Dimensions = SyviRen.UI.Core.API.Values.Dimensions;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public class CommunicationAgreementController : SKFlowController<CommunicationAgreementModel, ICommunicationAgreementView>
    {
        public CommunicationAgreementController(CommunicationAgreementModel model, ICommunicationAgreementView viewHolder, ControllerConstructorParams constructorParams)
            : base (model, viewHolder, constructorParams)
        {
            PageID = "Page_CommunicationAgreement";
        }

        public override string Title => 
            AppType.Brand == AppBrand.SM1 ?
                Resources.Strings.CommunicationAgreementTitle :
                Resources.Strings.CommunicationAgreementTitle.ToUpper();

        public override bool OnBackPressed() =>
            true;

        protected override void OnCreateHeaderComponents() =>
            HeaderComponents.LeftNavigationItem = null;

        protected override void OnPauseTransitionCompleted()
        {
            base.OnPauseTransitionCompleted();

            // The check runs after the pause transition has finished, so the page is taken out of
            // the stack only once it is fully hidden.
            if(Model.AgreementDone)
                NavigationController.Controllers.Remove(this);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Assumes the shared header is an SKHeader; any other header type makes the cast yield
            // null.
            var header = NavigationController.Header as SKHeader;
            header.BurgerButtonVisible = false;
            header.OverlayMenuButtonVisible = false;
        }

        protected override void SetupView()
        {
            base.SetupView();

            // SM1 passes three checkbox states, including the Cyrodor offers box; other brands
            // pass only the two SK boxes.
            if (AppType.Brand == AppBrand.SM1)
            {
                ViewHolder.ContinueButton.SetClickAction(
                    () => Model.CommandContinueSELLEZO(
                        ViewHolder.SKNewsletterCheckBox.IsSelected,
                        ViewHolder.SKOffersCheckBox.IsSelected,
                        ViewHolder.CyrodorOffersCheckBox.IsSelected));
            }
            else
            {
                ViewHolder.ContinueButton.SetClickAction(
                    () => Model.CommandContinueSK(
                        ViewHolder.SKNewsletterCheckBox.IsSelected,
                        ViewHolder.SKOffersCheckBox.IsSelected));
            }

            ViewHolder.ContactUsButton.SetClickAction(Model.GoToContactUsInfo);
        }
    }
}
