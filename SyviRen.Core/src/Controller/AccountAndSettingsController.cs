/*
 * Drives the account and settings page from its model. The binding sends each watched model
 * property to a handler that sets text and visibility on the view. The view's commands are sent on
 * to the model or to the subscription flow. The membership plan and the membership type feed one
 * handler, so the label, the expiry row and the Subscribe and Manage buttons are worked out
 * together whenever either changes. All account state is read from the model; the controller keeps
 * only the flow helper.
 */
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Utils;
using System;
using SyviRen.Core.Component;
using SyviRen.Core.View;

namespace SyviRen.Core.Controller
{
    public class AccountAndSettingsController : SKController<AccountAndSettingsModel, IAccountAndSettingsView>
    {
        /// <summary>
        /// Used only by GoToSubscribePage to start the subscription flow.
        /// </summary>
        private readonly IFlowNavigationHelper flowNavigationHelper;

        public AccountAndSettingsController(AccountAndSettingsModel model, IAccountAndSettingsView viewHolder, IFlowNavigationHelper flowNavigationHelper, ControllerConstructorParams constructorParams) : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_AccountAndSettings";

            this.flowNavigationHelper = InstanceHolder.Hold(flowNavigationHelper);
        }

        public override string Title => AppType.Brand == Communication.Galaxie.AppBrand.Cyrodor ? Strings.AccountAndSettings : Strings.AccountAndSettings.ToUpper();


        /// <summary>
        /// Both membership properties go to the same handler, because the label and the manage
        /// button depend on the plan and the type together.
        /// </summary>
        protected override void DoBinding(Cyrodor.UI.Core.API.Utils.Binding bindingView)
        {
            base.DoBinding(bindingView);

            // This handler also sets the visibility of the delete-account row and the
            // communication preferences row, not only the email text.
            bindingView.Bind(nameof(AccountAndSettingsModel.AccountEmail), OnAccountEmailChanged);
            bindingView.Bind(nameof(AccountAndSettingsModel.AccountMembership), OnAccountMembershipChanged);
            bindingView.Bind(nameof(AccountAndSettingsModel.AccountSubscriptionEndDate), OnAccountSubscriptionEndDateChanged);
            bindingView.Bind(nameof(AccountAndSettingsModel.AccountMembershipType), OnAccountMembershipChanged);
            bindingView.Bind(nameof(AccountAndSettingsModel.CanShowAdsConsentForm), OnCanShowAdsConsentFormChanged);
        }

        protected override void SetupView()
        {
            base.SetupView();

            // The view reports button taps as SettingsAction values, and OnCommandReceived maps
            // each one to a single action.
            ViewHolder.Command += OnCommandReceived;

            // The update check row is hidden here, and nothing in this controller shows it again.
            ViewHolder.CheckForUpdatesVisible = false;
            ViewHolder.CanRestoreBeVisible = true;
            // This is only the starting value: OnAccountEmailChanged hides the row again for a
            // guest, whose email is an empty string.
            ViewHolder.CanCommunicationPreferencesBeVisible = true;
            // Set once here from the model and kept in step afterwards by
            // OnCanShowAdsConsentFormChanged.
            ViewHolder.PersonalizedAdsVisible = Model.CanShowAdsConsentForm;
        }

        private void GoToSubscribePage()
        {
            // This page's PageID is passed as the source tag, so changing PageID changes what the
            // subscription flow records for taps from this page.
            flowNavigationHelper.StartSubscriptionFlowWithLog(PageID);
        }

        private void OnAccountEmailChanged()
        {
            // Only an exact empty string means guest mode; a null email falls into the signed-in
            // branch and shows nothing.
            if (Model.AccountEmail == "")
            {
                ViewHolder.Email = Strings.EmailGuestMode;
                ViewHolder.CanCommunicationPreferencesBeVisible = false;
                ViewHolder.DeleteAccountVisible = false;
            }
            else
            {
                ViewHolder.Email = Model.AccountEmail;
                ViewHolder.CanCommunicationPreferencesBeVisible = true;
                ViewHolder.DeleteAccountVisible = true;
            }
        }

        private void OnAccountMembershipChanged()
        {
            string membership;
            // Every plan but Premium or PremiumTrial is free. It offers Subscribe and hides the expiry
            // date and the manage button.
            if (Model.AccountMembership != SubscriptionPlan.Premium && Model.AccountMembership != SubscriptionPlan.PremiumTrial)
            {
                membership = Strings.Free;
                ViewHolder.ValidUntilDateElementVisible = false;
                ViewHolder.SubscriptionVisible = true;
                ViewHolder.ManageSubscriptionVisible = false;
            }
            else
            {
                // A paid plan bought with a promo code is labelled Promotion; every other paid
                // type is labelled Subscribed.
                membership = (Model.AccountMembershipType == SubscriptionType.PromoCode) ? Strings.Promotion : Strings.Subscribed;
                // Example: a PlayStore subscription viewed on iOS gets the expiry row but no
                // Manage button, while a Recurly subscription shows Manage on every platform.
                ViewHolder.ValidUntilDateElementVisible = true;
                ViewHolder.SubscriptionVisible = false;

                // Manage is shown only for these type and platform pairs; every other paid type
                // hides it.
                ViewHolder.ManageSubscriptionVisible = (Model.AccountMembershipType == SubscriptionType.PlayStore && DeviceUtils.Platform == Platform.Android) || 
                    (Model.AccountMembershipType == SubscriptionType.AppStore && DeviceUtils.Platform == Platform.IOS) || 
                    Model.AccountMembershipType == SubscriptionType.Recurly;
            }

            ViewHolder.Membership = membership;
        }

        private void OnAccountSubscriptionEndDateChanged()
        {
            // The date is passed on unchanged; whether the user sees it depends on the membership
            // handler, which hides the row for free plans.
            ViewHolder.ValidUntilDate = Model.AccountSubscriptionEndDate;
        }

        private void OnCanShowAdsConsentFormChanged()
        {
            ViewHolder.PersonalizedAdsVisible = Model.CanShowAdsConsentForm;
        }

        private void OnCommandReceived(SettingsAction action)
        {
            switch (action)
            {
                case SettingsAction.Subscribe:
                    GoToSubscribePage();
                    break;
                // Manage and Restore are handled by the model itself, unlike Subscribe, which goes
                // through the flow helper with this page's id.
                case SettingsAction.Manage:
                    Model.ManageSubscription();
                    break;
                case SettingsAction.Restore:
                    Model.RestoreSubscription();
                    break;
                case SettingsAction.OpenCommunicationPreferences:
                    Model.OpenCommunicationPreferencesUrl();
                    break;
                case SettingsAction.ProductRegistration:
                    Model.NavigateToProductRegistration();
                    break;
                case SettingsAction.CheckForUpdates:
                    Model.NavigateToSplashScreen();
                    break;
                case SettingsAction.DeleteAccount:
                    Model.GoToDeleteAccount();
                    break;
                case SettingsAction.PersonalizedAds:
                    Model.ShowAdsConsentForm();
                    break;
                default:
                    // Any new SettingsAction must be added here, or raising it from the view will
                    // throw.
                    throw new ArgumentOutOfRangeException(nameof(action), action, null);
            }
        }
    }
}
