/*
 * Shows a system dialog telling the user that a feature is limited to subscribers. It has a
 * primary subscribe button and a secondary decline button. The title and message are picked from
 * the feature type. Tapping subscribe starts the subscription flow, logged with a dialog source
 * tag, and then runs the caller's callback.
 */
using SyviRen.UI.Core.API.Navigation;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Dialog;
using System;

namespace SyviRen.UI.Core.API.Component
{
    public class LimitedFeaturePopup : ILimitedFeaturePopup
    {
        private readonly IDialogPresenter dialogPresenter;
        private readonly IFlowNavigationHelper flowNavigationHelper;

        /// <summary>
        /// Holds the callback from the most recent ShowPaidFeaturePopup call. A later call replaces
        /// it, so the subscribe button of any dialog runs the newest callback.
        /// </summary>
        private Action onSubscriptionClickAction;

        public LimitedFeaturePopup(IDialogPresenter dialogPresenter, IFlowNavigationHelper flowNavigationHelper)
        {
            this.dialogPresenter = dialogPresenter ?? throw new ArgumentNullException(nameof(dialogPresenter));
            this.flowNavigationHelper = flowNavigationHelper ?? throw new ArgumentNullException(nameof(flowNavigationHelper));
        }

        public void ShowPaidFeaturePopup(LimitedPaidFeatureType type, Action onSubscriptionClickAction)
        {
            this.onSubscriptionClickAction = onSubscriptionClickAction;

            var builder = new SystemDialogBuilder();

            var subscribeButton = new DialogButton(Strings.SubscribeNow.ToUpper(), DialogButtonStyle.PRIMARY, SubscribeButtonClick);
            // The decline button has no action of its own attached.
            var declineButton = new DialogButton(Strings.DeclineUpgradeLimitedFeature.ToUpper(), DialogButtonStyle.SECONDARY);

            builder.AddButton(subscribeButton);
            builder.AddButton(declineButton);

            // A type not listed here sets neither a title nor a message, yet the dialog is still
            // built and shown with both buttons.
            switch (type)
            {
                case LimitedPaidFeatureType.LeadVocals:
                    builder.SetTitle(Strings.LeadVocalsLimitedFeatureTitle.ToUpper());
                    builder.SetMessage(Strings.LeadVocalsLimitedFeatureMessage);
                    break;

                case LimitedPaidFeatureType.VideoBackground:
                    builder.SetTitle(Strings.VideoBackgroundLimitedFeatureTitle.ToUpper());
                    builder.SetMessage(Strings.VideoBackgroundLimitedFeatureMessage);
                    break;

                case LimitedPaidFeatureType.MyPreferences:
                    builder.SetTitle(Strings.MyPreferencesLimitedFeatureTitle.ToUpper());
                    builder.SetMessage(Strings.MyPreferencesLimitedFeatureMessage);
                    break;
            }

            dialogPresenter.Show(builder.Build());
        }

        private void SubscribeButtonClick()
        {
            // The subscription flow is started before the callback runs, and a null callback is
            // skipped.
            flowNavigationHelper.StartSubscriptionFlowWithLog("Dialog_PaidFeature");
            onSubscriptionClickAction?.Invoke();
        }
    }
}
