/*
 * Drives the log-on screen through three flows: logging on, requesting a password reset, and
 * moving to account creation. Log-on input is checked before any loading state or UI-thread post.
 * LogOn then calls AccountManager and, on success, sets LogOnDone and continues navigation while
 * Status stays Loading. Status stays there until PauseTransitionComplete sees logOnSuccess. The
 * reset and not-yet-member flows post their work to the UI thread once TryToExecuteCommand allows
 * it. The entered email is saved through StoreLastUsedEmail and read back by LastUsedEmailAddress.
 */
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.PopupDialog;
using SyviRen.UI.Core.Resources;
using SyviRen.UI.Core.API.Facebook;
using SyviRen.Core.API.Parameters;
using SyviRen.Core.API;
using SyviRen.UI.Core.Implementation.Model;
using SyviRen.Communication.API;
using Cyrodor.UI.Core.API.ViewModel;

namespace SyviRen.UI.Core.API.Model.Login
{
    public class LogOnModel : ExternalLoginModel
    {
        #region Variables

        /// <summary>
        /// Set by a successful LogOn and cleared in PauseTransitionComplete, which moves Status to
        /// Succeed.
        /// </summary>
        private bool logOnSuccess;

        #endregion Variables

        #region Build

        public LogOnModel(IUIThreadQueue uiThread, IRequestDefaultValues defaultValues, ISongQueue songQueue, IAlertMessage alertMessage, ICommandManager commandManager, IRemoteQuery remoteQuery, ILogEvents logEvents, IAccount account, AppSettings appSettings, IAccountManager accountManager, IDialogPresenter dialogPresenter, IFacebookLoginManager facebookLoginManager, Cyrodor.UI.Core.API.Controller.IAppleSignInController appleSignInController, IGuestID guestID, IFeatureService featureService, IUserPreference userPreference) : base(uiThread, defaultValues, songQueue, alertMessage, commandManager, remoteQuery, logEvents, account, appSettings, accountManager, dialogPresenter, facebookLoginManager, appleSignInController, guestID, featureService, userPreference)
        {
        }

        #endregion Build

        #region Access

        /// <summary>
        /// Returns "" rather than null when AppSettings is null or holds no stored address.
        /// </summary>
        public string LastUsedEmailAddress => string.IsNullOrEmpty(AppSettings?.LastUsedEmailAddress) ? "" : AppSettings.LastUsedEmailAddress;

        public bool LogOnDone { get; private set; }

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

        public void SendForgotPasswordCommand(string aEmail)
        {
            if (TryToExecuteCommand())
            {
                // Loading is set before validation here, so the invalid-email path must set
                // Succeed again itself.
                Status = LoadingStatus.Loading;

                var okButton = new DialogButton(Strings.OKLabel, DialogButtonStyle.Destructive, null);
                UIThread.Post(() =>
                {
                    if (!StringUtils.IsValidEmail(aEmail))
                    {
                        // Unlike the create-account dialogs, this one has no title.
                        var dialogBuilder = new PopupDialogBuilder()
                            .SetMessage(Strings.EmailFormatInvalid)
                            .AddButton(okButton);
                        DialogPresenter.Show(dialogBuilder);

                        Status = LoadingStatus.Succeed;
                        return;
                    }

                    // A successful reset shows a check-your-inbox dialog and a failure goes to
                    // AlertMessage; both end loading.
                    var promise = RemoteQuery.ResetPassword(aEmail);
                    promise.OnThen += @void =>
                    {
                        Status = LoadingStatus.Succeed;
                        var dialogBuilder = new PopupDialogBuilder()
                            .SetTitle(Strings.LoginPasswordAssistance)
                            .SetMessage(Strings.LoginCheckYourInbox)
                            .AddButton(okButton);
                        DialogPresenter.Show(dialogBuilder);
                    };
                    promise.OnOtherwise += error =>
                    {
                        Status = LoadingStatus.Succeed;
                        AlertMessage.Display(error);
                    };
                });
            }
        }

        public void SendLogOnCommand(string aEmail, string aPassword)
        {
            // Checks EnableCommand directly rather than calling TryToExecuteCommand. Validation
            // runs before Loading is set, so bad input shows a dialog without a loading state.
            if (EnableCommand)
            {
                var okButton = new DialogButton(Strings.OKLabel, DialogButtonStyle.Destructive, null);
                if (!StringUtils.IsValidEmail(aEmail))
                {
                    var emailDialogBuilder = new PopupDialogBuilder()
                            .SetMessage(Strings.EmailFormatInvalid)
                            .AddButton(okButton);
                    DialogPresenter.Show(emailDialogBuilder);
                    return;
                }

                // Only emptiness is checked here; the length, digit and letter rule is applied
                // only in CreateAccountModel.
                if (string.IsNullOrEmpty(aPassword))
                {
                    var passwordDialogBuilder = new PopupDialogBuilder()
                            .SetMessage(Strings.MissingInformationText)
                            .AddButton(okButton);
                    DialogPresenter.Show(passwordDialogBuilder);
                    return;
                }

                Status = LoadingStatus.Loading;

                // The request starts from the UI thread queue after Loading is set.
                UIThread.Post(() =>
                {
                    LogOn(aEmail, aPassword);
                });
            }
        }

        public void SendNotYetAMemberCommand(string aEmail)
        {
            if (TryToExecuteCommand())
            {
                UIThread.Post(() =>
                {
                    // A non-empty email is saved first and NavigateToCreateAccount gets true; an
                    // empty one is not saved and gets false.
                    if (!string.IsNullOrEmpty(aEmail))
                    {
                        StoreLastUsedEmail(aEmail);
                        CommandManager.NavigateToCreateAccount(true);
                    }
                    else
                    {
                        CommandManager.NavigateToCreateAccount(false);
                    }
                });
            }
        }

        #endregion Read

        #region Internal

        private void LogOn(string aEmail, string aPassword)
        {
            var promise = AccountManager.LogOn(aEmail, aPassword);
            promise.OnThen += _ =>
            {
                logOnSuccess = true;
                // Nothing in this class clears LogOnDone once it is set.
                LogOnDone = true;
                ContinueLogOnNavigation();
            };
            promise.OnOtherwise += error =>
            {
                // Loading ends before any dialog appears.
                Status = LoadingStatus.Succeed;

                var okButton = new DialogButton(Strings.OKLabel, DialogButtonStyle.Destructive, null);
                // An Unauthorized error offers a create-account button that makes the same
                // NavigateToCreateAccount(true) call as the not-yet-member flow.
                if (error.ErrorType == ErrorType.Unauthorized)
                {
                    var createAccountButton = new DialogButton(Strings.LoginCreateAccount, DialogButtonStyle.Destructive, () =>
                    {
                        CommandManager.NavigateToCreateAccount(true);
                    });

                    var dialogBuilderCreateAccount = new PopupDialogBuilder()
                        .SetMessage(Strings.LoginMissingInfo)
                        .AddButtons(createAccountButton, okButton);
                    DialogPresenter.Show(dialogBuilderCreateAccount);
                }
                else if (!AlertMessage.Display(error))
                {
                    // Reached only when AlertMessage.Display returns false for the error, so a
                    // generic log-on error dialog is shown instead.
                    var dialogBuilder = new PopupDialogBuilder()
                        .SetTitle(Strings.LoginErrorTitle)
                        .SetMessage(Strings.LoginErrorMessage)
                        .AddButton(okButton);
                    DialogPresenter.Show(dialogBuilder);
                }
            };
            promise.OnAlways += () =>
            {
                // The email is saved from the OnAlways handler, separately from the success and
                // failure handlers.
                StoreLastUsedEmail(aEmail);
            };
        }

        private void StoreLastUsedEmail(string email)
        {
            // Writes the address and persists it at once with StoreSettings.
            AppSettings.LastUsedEmailAddress = email;
            AppSettings.StoreSettings();
        }

        #endregion Internal
    }
}
