/*
 * Drives the create-account screen. SendCreateAccountCommand first checks the email format and the
 * password rule on the UI thread. It then upgrades the guest account to an email-and-password
 * account through AccountManager. On success it saves the email, sets LoginModel flags and
 * AccountCreated, and continues navigation while Status stays Loading. PauseTransitionComplete
 * later moves Status to Succeed through logOnSuccess. Validation failures and request errors end
 * loading at once, and the pending request is kept so a new send or Dispose can cancel it.
 */
using Cyrodor.UI.Core.API.Utils;
using System.Text.RegularExpressions;
using Cyrodor.UI.Core.API.Threading;
using SyviRen.Core.API.Parameters;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Facebook;
using Cyrodor.UI.Core.API.PopupDialog;
using SyviRen.UI.Core.Resources;
using SyviRen.UI.Core.Implementation.Model;
using SyviRen.Communication.API;
using Cyrodor.UI.Core.API.ViewModel;
using System.Globalization;

namespace SyviRen.UI.Core.API.Model.Login
{
    public class CreateAccountModel : ExternalLoginModel
    {
        #region Variables

        /// <summary>
        /// Needs at least eight characters, at least one digit and at least one ASCII letter. For
        /// example, "abcdefg1" passes, "abcdefgh" fails with no digit, and "abc12" fails as too
        /// short.
        /// </summary>
        private readonly Regex passwordRegex = new Regex("^.*(?=.{8,})(?=.*\\d)(?=.*[a-zA-Z]).*$");
        /// <summary>
        /// Set by a successful upgrade and cleared in PauseTransitionComplete, the only place where
        /// Status leaves Loading after success.
        /// </summary>
        private bool logOnSuccess;
        private Promise<CyrodorVoid, Communication.API.Model.Error> sendPromise;

        #endregion Variables

        #region Build

        public CreateAccountModel(IUIThreadQueue uiThread, IRequestDefaultValues defaultValues, ISongQueue songQueue, IAlertMessage alertMessage, ICommandManager commandManager, IRemoteQuery remoteQuery, ILogEvents logEvents, IAccount account, AppSettings appSettings, IAccountManager accountManager, IDialogPresenter dialogPresenter, IFacebookLoginManager facebookLoginManager, Cyrodor.UI.Core.API.Controller.IAppleSignInController appleSignInController, IGuestID guestID, IFeatureService featureService, IUserPreference userPreference) : base(uiThread, defaultValues, songQueue, alertMessage, commandManager, remoteQuery, logEvents, account, appSettings, accountManager, dialogPresenter, facebookLoginManager, appleSignInController, guestID, featureService, userPreference)
        {
        }

        #endregion Build

        #region Access

        /// <summary>
        /// Returns "" rather than null when AppSettings is null or holds no stored address.
        /// </summary>
        public string RecentEmail => string.IsNullOrEmpty(AppSettings?.LastUsedEmailAddress) ? "" : AppSettings.LastUsedEmailAddress;

        public void CommandNavigateToEula()
        {
            if (TryToExecuteCommand())
            {
                CommandManager.NavigateToEULA();
            }
        }

        public void CommandNavigateToLogOn()
        {
            if (TryToExecuteCommand())
            {
                CommandManager.NavigateToLogOn();
            }
        }

        public void CommandNavigateToPrivacyPolicy()
        {
            if (TryToExecuteCommand())
            {
                CommandManager.NavigateToPrivacy();
            }
        }

        public bool AccountCreated { get; private set; }

        #endregion Access

        #region Read

        public override void PauseTransitionComplete()
        {
            if (logOnSuccess)
            {
                Status = LoadingStatus.Succeed;
                logOnSuccess = false;
            }
        }

        public void SendCreateAccountCommand(string email, string password)
        {
            if (TryToExecuteCommand())
            {
                // Set before the post so loading shows during validation and the request. Each
                // failure path sets Succeed, while success leaves that to PauseTransitionComplete.
                Status = LoadingStatus.Loading;

                // Both validation dialogs share this OK button, which has no callback.
                var okButton = new DialogButton(Strings.OKLabel, DialogButtonStyle.Destructive, null);
                UIThread.Post(() =>
                {
                    if (!StringUtils.IsValidEmail(email))
                    {
                        var dialogBuilder = new PopupDialogBuilder()
                            .SetTitle(Strings.Error)
                            .SetMessage(Strings.EmailFormatInvalid)
                            .AddButton(okButton);
                        DialogPresenter.Show(dialogBuilder);

                        // Ends the loading state, since no request is made.
                        Status = LoadingStatus.Succeed;
                        return;
                    }
                    else if (!IsValidPassword(password))
                    {
                        var errorDialogBuilder = new PopupDialogBuilder()
                            .SetTitle(Strings.Error)
                            .SetMessage(string.Format(CultureInfo.CurrentCulture, Strings.ErrorInvalidPassword, 8))
                            .AddButton(okButton);
                        DialogPresenter.Show(errorDialogBuilder);
                        Status = LoadingStatus.Succeed;
                        return;
                    }

                    // Cancels any earlier request still pending and keeps the new one in the
                    // field, so Dispose can cancel it too.
                    sendPromise?.Cancel();
                    sendPromise = AccountManager.GuestUpgradeToUserPass(email, password);
                    sendPromise.OnThen += @void =>
                    {
                        // Persisted so that RecentEmail here and LastUsedEmailAddress in
                        // LogOnModel read it back.
                        AppSettings.LastUsedEmailAddress = email;
                        AppSettings.StoreSettings();
                        logOnSuccess = true;
                        LoginModel.IsNewAccount = true;
                        LoginModel.ShouldSuggestAccountCreationOrSubscribe = true;
                        AccountCreated = true;
                        ContinueLogOnNavigation();
                    };
                    sendPromise.OnOtherwise += error =>
                    {
                        // Ends loading before AlertMessage shows the request error.
                        Status = LoadingStatus.Succeed;
                        AlertMessage.Display(error);
                    };
                });
            }
        }

        #endregion Read

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancels an upgrade still in flight before the base class disposes.
                sendPromise?.Cancel();
            }

            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Internal

        private bool IsValidPassword(string password)
        {
            // A null password fails without reaching the regex.
            return password != null && passwordRegex.Match(password).Success;
        }

        #endregion Internal
    }
}
