/*
 * Shows a warning dialog when the song queue is full, with the queue limit formatted into the
 * message. When the video feature is on, anonymous users get a create-account button and users
 * with no subscription plan get a subscribe button, each with its own message. In every other case
 * the plain warning is used with no extra button. A clear-queue button is offered only when a
 * clear action is given, and cancel is always added last.
 */
using Communication.Galaxie;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.Navigation;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Dialog;
using System;

namespace SyviRen.UI.Core.API.Component
{
    public class LimitedSongQueuePopup: ILimitedSongQueuePopup
    {
        private readonly IAccount account;
        private readonly IDialogPresenter dialogPresenter;
        private readonly IFeatureService featureService;
        private readonly IFlowNavigationHelper flowNavigationHelper;

        public LimitedSongQueuePopup(IDialogPresenter dialogPresenter, IFlowNavigationHelper flowNavigationHelper, IFeatureService featureService, IAccount account)
        {
            this.flowNavigationHelper = flowNavigationHelper ?? throw new ArgumentNullException(nameof(flowNavigationHelper));
            this.dialogPresenter = dialogPresenter ?? throw new ArgumentNullException(nameof(dialogPresenter));
            this.featureService = featureService ?? throw new ArgumentNullException(nameof(featureService));
            this.account = account ?? throw new ArgumentNullException(nameof(account));
        }

        public void ShowPopup(Action clearAction, int maxSongs)
        {
            var builder = new SystemDialogBuilder();

            // This button is created even when clearAction is null, but it is only added to the
            // dialog further down when clearAction is non-null.
            var clearQueueButton = new DialogButton(Strings.ClearQueue, DialogButtonStyle.PRIMARY, clearAction);
            var cancelButton = new DialogButton(Strings.CancelLabel, DialogButtonStyle.SECONDARY);

            builder.SetTitle(Strings.Warning);

            var message = Strings.SongQueueFullWarning;

            // Logged-in users who have a subscription plan, and all users when video is off, fall
            // through with the plain warning and no extra button.
            if (featureService.HasFeature(Feature.Video))
            {
                if (account.LogOnType == LogOnType.ANONYMOUS)
                {
                    var createAccountButton = new DialogButton(Strings.CreateAccountButtonText, DialogButtonStyle.PRIMARY, GoToCreateAccount);
                    builder.AddButton(createAccountButton);
                    message = Strings.SongQueueFullWarningWithAccountOption;
                }
                else if (account.SubscriptionPlan == SubscriptionPlan.NONE)
                {
                    var subscriptionButton = new DialogButton(Strings.SubscribeNow, DialogButtonStyle.PRIMARY, GoToSubscription);
                    builder.AddButton(subscriptionButton);
                    message = Strings.SongQueueFullWarningWithSubscribeOption;
                }
            }
            
            // Whichever message was chosen takes maxSongs as its only format argument, so a limit
            // of 50 fills the string's first placeholder with 50.
            builder.SetMessage(string.Format(message, maxSongs));

            // The buttons end up in this order: the account or subscribe option first, then clear
            // queue, then cancel.
            if (clearAction != null)
            {
                builder.AddButton(clearQueueButton);
            }

            builder.AddButton(cancelButton);

            dialogPresenter.Show(builder.Build());
        }

        private void GoToCreateAccount()
        {
            flowNavigationHelper.StartLoginFlowWithLog("Dialog_SongQueueLimit", LoginViewMode.CreateAccount);
        }

        private void GoToSubscription()
        {
            flowNavigationHelper.StartSubscriptionFlowWithLog("Dialog_SongQueueLimit");
        }
    }
}
