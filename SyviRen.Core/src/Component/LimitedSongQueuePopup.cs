/*
 * Warns that the song queue is full. When the LimitedSongQueue feature is on, it also offers an
 * upsell: account creation for guests, or a subscription for Basic-plan users. The chosen warning
 * text is formatted with the queue limit, and a clear-queue button is added last when the caller
 * supplies a clear action. Both upsell handlers start their flow tagged "Dialog_SongQueueLimit".
 */
using Communication.Galaxie;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Navigation;
using Cyrodor.UI.Core.API.Dialog;
using SyviRen.Core.Accounts;
using SyviRen.Core.Features;
using SyviRen.Core.Resources;
using System;

namespace SyviRen.Core.Component
{
    public class LimitedSongQueuePopup : ILimitedSongQueuePopup
    {
        private readonly IFlowNavigationHelper flowNavigationHelper;
        private readonly IDialogPresenter dialogPresenter;
        private readonly IFeatureService featureService;
        private readonly IAccount account;

        public LimitedSongQueuePopup(IDialogPresenter dialogPresenter,
                                     IFlowNavigationHelper flowNavigationHelper,
                                     IFeatureService featureService,
                                     IAccount account)
        {
            this.flowNavigationHelper = flowNavigationHelper ?? throw new ArgumentNullException(nameof(flowNavigationHelper));
            this.dialogPresenter = dialogPresenter ?? throw new ArgumentNullException(nameof(dialogPresenter));
            this.featureService = featureService ?? throw new ArgumentNullException(nameof(featureService));
            this.account = account ?? throw new ArgumentNullException(nameof(account));
        }

        public void ShowPopup(Action clearAction, int maxSongs)
        {
            StyledDialogBuilder builder = new StyledDialogBuilder();
            // Created up front but added to the dialog only when clearAction is not null, so a
            // null action yields a dialog without this button.
            DialogButton clearPlaylistButton = new DialogButton(Strings.ClearQueue, DialogButtonStyle.Normal, clearAction);

            builder.SetTitle(Strings.Warning);

            string warningText = Strings.SongQueueFullWarning;

            // Guest mode is checked first, so a guest never gets the subscribe option. With the
            // feature on, a guest gets the create-account button and text, and a Basic-plan user
            // gets the subscribe button and text. With the feature off, or with any other plan,
            // the plain warning is kept with no upsell button.
            if (featureService.HasFeature(Feature.LimitedSongQueue))
            {
                if (account.LogOnType == LogOnType.GuestMode)
                {
                    DialogButton createAccountButton = new DialogButton(Strings.CreateAccountButtonText,
                                                                        DialogButtonStyle.Important,
                                                                        GoToCreateAccount);

                    builder.AddButton(createAccountButton);

                    warningText = Strings.SongQueueFullWarningWithAccountOption;
                }
                else if (account.SubscriptionPlan == SubscriptionPlan.Basic)
                {
                    DialogButton subscribeButton = new DialogButton(Strings.SubscribeNow,
                                                                    DialogButtonStyle.Important,
                                                                    GoToSubscription);

                    builder.AddButton(subscribeButton);

                    warningText = Strings.SongQueueFullWarningWithSubscribeOption;
                }
            }

            // string.Format places maxSongs into the chosen text's format item, so a text
            // containing {0} with maxSongs 50 reads 50 in the message.
            builder.SetMessage(string.Format(warningText, maxSongs));

            if (clearAction != null)
            {
                builder.AddButton(clearPlaylistButton);
            }

            dialogPresenter.Show(builder.Build());
        }

        private void GoToCreateAccount()
        {
            // Opens the login flow directly in create-account mode.
            flowNavigationHelper.StartLoginFlowWithLog("Dialog_SongQueueLimit", LoginViewMode.CreateAccount);
        }

        private void GoToSubscription()
        {
            flowNavigationHelper.StartSubscriptionFlowWithLog("Dialog_SongQueueLimit");
        }
    }
}
