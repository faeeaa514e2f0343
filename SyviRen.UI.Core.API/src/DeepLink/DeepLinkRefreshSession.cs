/*
 * Handles a Refresh deep link. Parse accepts any input. Execute asks the account manager to
 * refresh the session and then returns to the main page. If the refresh fails, a network error
 * dialog offers "Try Again", which runs Execute again, so a user can retry as often as the refresh
 * keeps failing.
 */
using SyviRen.Communication.API;
using SyviRen.Core.API;
using SyviRen.Core.API.Parameters;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.PopupDialog;
using System.Collections.Generic;

namespace SyviRen.UI.Core.API.DeepLink
{
    public class DeepLinkRefreshSession : DeepLinkAction
    {
        private readonly IAccountManager accountManager;
        private readonly IDialogPresenter dialogPresenter;
        public DeepLinkRefreshSession(ICommandManager commandManager, IAccountManager accountManager, IDialogPresenter dialogPresenter) : base(commandManager)
        {
            this.accountManager = accountManager;
            this.dialogPresenter = dialogPresenter;
        }

        public override DeepLinkActionType ActionType => DeepLinkActionType.Refresh;

        public override void Execute()
        {
            // Each call makes a new promise with its own handlers, so a retry never reuses an
            // earlier attempt.
            var promise = accountManager.RefreshSession();
            promise.OnThen += cyrodorVoid =>
            {
                OnRefreshDone();
            };
            promise.OnOtherwise += OnRefreshError;
        }

        public override bool Parse(string[] segments, Dictionary<string, string> paramDict)
        {
            // The link carries nothing to read, so every segment and parameter set is accepted.
            return true;
        }

        private void OnRefreshDone()
        {
            CommandManager.GoBackToMainPage();
        }

        private void OnRefreshError(Communication.API.Model.Error error)
        {
            // The two messages are joined with a newline so they show as two lines in the dialog.
            var message = Strings.NetworkErrorMessage + "\n" + Strings.ContactUsIfErrorPersist;
            var popupBuilder = new PopupDialogBuilder()
                .SetMessage(message)
                .AddButton(new DialogButton("Try Again", DialogButtonStyle.Default, () => { Execute(); }));
            dialogPresenter.Show(popupBuilder);
        }
    }
}
