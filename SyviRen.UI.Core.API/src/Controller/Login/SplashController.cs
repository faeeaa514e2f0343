/*
 * Runs the splash page, which connects each time it is shown. Every resume issues the model's
 * connect command. The model's HasReconnectButton flag shows or hides the reconnect and contact-us
 * buttons together. The reconnect button issues the same connect command again, contact-us emails
 * support, and tapping the logo opens developer settings. The header is hidden without keeping its
 * space, the page extends under the navigation bar, and OnBackPressed returns false.
 */
using SyviRen.UI.Core.API.Model.Login;
using SyviRen.UI.Core.Implementation;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Utils;
using Communication.Galaxie;
using SyviRen.UI.Core.Resources;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public class SplashController : SKController<SplashModel, ISplashView>
    {
        public SplashController(SplashModel model, ISplashView viewHolder, ControllerConstructorParams constructorParams) : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_Splash";
        }

        public override bool OnBackPressed()
        {
            return false;
        }

        protected override bool ExtendUnderNavBar => true;

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);
            bindingView.Bind((SplashModel d) => d.HasReconnectButton, OnShowButtons);
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();
            // InvisibleAndNoSpace hides the header without reserving room for it, matching
            // ExtendUnderNavBar.
            HeaderComponents.Visibility = Visibility.InvisibleAndNoSpace;
        }


        protected override void OnResume()
        {
            base.OnResume();
            // Connects on every resume, not only on first display, so returning to this page
            // starts a new attempt.
            Model.CommandConnect();
        }

        protected override void SetupView()
        {
            base.SetupView();
            // Labels are upper-cased for every brand except Prilavo.
            var shouldBtnTitleBeUpper = AppType.Brand != AppBrand.Prilavo;

            var reconnectButton = ViewHolder.ReconnectButton;
            reconnectButton.Text = shouldBtnTitleBeUpper ? Strings.ReconnectButtonLabel.ToUpper() : Strings.ReconnectButtonLabel;
            reconnectButton.SetClickAction(Model.CommandConnect);

            var emailButton = ViewHolder.EmailButton;
            emailButton.Text = shouldBtnTitleBeUpper ? Strings.ContactUsLabel.ToUpper() : Strings.ContactUsLabel;
            emailButton.SetClickAction(Model.CommandEmailSupport);

            ViewHolder.MainLogo.SetClickAction(Model.NavigateToDevSettings, false);
        }

        private void OnShowButtons(bool? old, bool? hasReconnectButton)
        {
            // The `is true` pattern treats null like false: only true shows the buttons, while
            // null or false makes both Invisible.
            var visibility = (hasReconnectButton is true) ? Visibility.Visible : Visibility.Invisible;
            ViewHolder.ReconnectButton.Visibility = visibility;
            ViewHolder.EmailButton.Visibility = visibility;
        }
    }
}
