/*
 * Shows a non-dismissible upsell dialog for a paid-only feature, with a subscribe button and a
 * decline button. The caller's callback is kept in a field so the subscribe handler, which is
 * bound when the dialog is built, can start the subscription flow and then run it.
 */
using System;
using SyviRen.Core.Constants;
using SyviRen.Core.Navigation;
using SyviRen.Core.Resources;
using Cyrodor.UI.Core.API.Dialog;

namespace SyviRen.Core.Component
{
    public class LimitedFeaturePopup : ILimitedFeaturePopup
    {
        private readonly IDialogPresenter dialogPresenter;
        private readonly IFlowNavigationHelper flowNavigationHelper;
        /// <summary>
        /// Overwritten on every ShowPaidFeaturePopup call, so the subscribe button runs the
        /// callback from the most recent call.
        /// </summary>
        private Action onSubscriptionClickAction;

        public LimitedFeaturePopup(IDialogPresenter dialogPresenter,
                                   IFlowNavigationHelper flowNavigationHelper)
        {
            this.dialogPresenter = dialogPresenter ?? throw new ArgumentNullException(nameof(dialogPresenter));
            this.flowNavigationHelper = flowNavigationHelper ?? throw new ArgumentNullException(nameof(flowNavigationHelper));
        }

        public void ShowPaidFeaturePopup(LimitedPaidFeatureType type, Action onSubscriptionClickAction)
        {
            this.onSubscriptionClickAction = onSubscriptionClickAction;
            
            // Built with SetIsDismissible(false). The subscribe button is added before the decline
            // button, and the decline button has no action of its own.
            StyledDialogBuilder builder = new StyledDialogBuilder().SetIsDismissible(false);
            var subscribeButton = new DialogButton(Strings.SubscribeNow.ToUpper(), DialogButtonStyle.Important, SubscribeButtonClick);
            var cancelButton = new DialogButton(Strings.DeclineUpgradeLimitedFeature.ToUpper(), DialogButtonStyle.Cancel, null);
            builder.AddButton(subscribeButton);
            builder.AddButton(cancelButton);

            // A type without a case here leaves the title and message unset, and the dialog is
            // still shown.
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
            // Starts the subscription flow tagged "Dialog_PaidFeature" before invoking the stored
            // callback, which may be null.
            flowNavigationHelper.StartSubscriptionFlowWithLog("Dialog_PaidFeature");
            onSubscriptionClickAction?.Invoke();
        }
    }
}
