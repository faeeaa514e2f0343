/*
 * Adds Facebook and Apple sign-in to the login model. For Facebook, LogInWithFacebook starts the
 * manager, and the manager reports back through the completion and failure events subscribed in
 * the constructor. Completion swaps the token for a session on the UI thread and keeps that
 * promise in loginPromise. Apple sign-in awaits an authorization code and then makes the same kind
 * of account call. On both paths a guest account is upgraded rather than logged on anew.
 * ExternalLoginInProgress, Status, the command-enabled state and the Facebook button label all go
 * back to idle through ResetStatusAndLoginButton. Dispose unsubscribes from the manager and
 * cancels any pending promise.
 */
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Core.API;
using SyviRen.Core.API.Parameters;
using SyviRen.UI.Core.Implementation.Model;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.PopupDialog;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.ViewModel;
using Cyrodor.UI.Core.Resources;
using System;
using System.Threading.Tasks;

namespace SyviRen.UI.Core.API.Facebook
{
    public abstract class ExternalLoginModel : LoginModel
    {
        private readonly IFacebookLoginManager facebookLoginManager;
        private bool externalLoginInProgress;
        private string facebookButtonText;
        /// <summary>
        /// Only the Facebook path assigns this field; Resume and ResetConnect read it.
        /// </summary>
        private Promise<CyrodorVoid, Error> loginPromise;

        public static string FacebookPermission => "email";
        public bool CanSignInWithApple => AppleSignInController.IsCompatible;

        /// <summary>
        /// The setter only notifies listeners when the value really changes, so setting the same
        /// value twice raises one notification.
        /// </summary>
        public bool ExternalLoginInProgress
        {
            get => externalLoginInProgress;
            internal set
            {
                if (value == externalLoginInProgress) return;

                externalLoginInProgress = value;
                NotifyPropertyChanged(nameof(ExternalLoginInProgress));
            }
        }

        public string FacebookButtonText
        {
            get => facebookButtonText;
            internal set
            {
                if (value == facebookButtonText) return;

                facebookButtonText = value;
                NotifyPropertyChanged(nameof(FacebookButtonText));
            }
        }

        protected ExternalLoginModel(IUIThreadQueue uiThread,
            IRequestDefaultValues defaultValues,
            ISongQueue songQueue,
            IAlertMessage alertMessage,
            ICommandManager commandManager,
            IRemoteQuery remoteQuery,
            ILogEvents logEvents,
            IAccount account,
            AppSettings appSettings,
            IAccountManager accountManager,
            IDialogPresenter dialogPresenter,
            IFacebookLoginManager facebookLoginManager,
            IAppleSignInController appleSignInController,
            IGuestID guestID,
            IFeatureService featureService,
            IUserPreference userPreference
        ) 
            : base(uiThread, defaultValues, songQueue, alertMessage, commandManager, remoteQuery, logEvents, account, appSettings, accountManager, guestID, featureService, userPreference)
        {
            facebookButtonText = Strings.FacebookLoginLabel;
            // These handlers stay attached until Dispose removes them, so a model that is never
            // disposed keeps receiving manager events.
            facebookLoginManager.OnLogOnComplete += OnFacebookLogOnComplete;
            facebookLoginManager.OnLogOnFailed += OnFacebookLogOnFailed;
            DialogPresenter = dialogPresenter;
            this.facebookLoginManager = facebookLoginManager;
            AppleSignInController = appleSignInController;
        }

        /// <summary>
        /// The login command goes out whatever happens next. The progress flag and log event follow
        /// only when TryToExecuteCommand succeeds.
        /// </summary>
        public void LogInWithFacebook()
        {
            facebookLoginManager.CommandLogInFacebook();
            LogFacebookNavigation();
        }

        protected IAppleSignInController AppleSignInController { get; }
        protected IDialogPresenter DialogPresenter { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Posted to the UI thread, where OnFacebookLogOnComplete also assigns
                // loginPromise.
                UIThread.Post(ResetConnect);
                facebookLoginManager.OnLogOnComplete -= OnFacebookLogOnComplete;
                facebookLoginManager.OnLogOnFailed -= OnFacebookLogOnFailed;
            }
            base.Dispose(disposing);
        }

        public override void Resume()
        {
            base.Resume();
            // When a Facebook exchange has finished while the model was paused, resuming clears
            // the loading state and button label.
            if (loginPromise != null && loginPromise.IsResolved())
            {
                ResetStatusAndLoginButton();
            }
        }

        private void CancelAppleLogIn()
        {
            LogEvents.MakeSimpleLogEvent("AppleLoginCancelled");
            ResetStatusAndLoginButton();
        }

        private void CancelFacebookLogIn()
        {
            LogEvents.MakeSimpleLogEvent("FacebookLoginCancelled");
            ResetStatusAndLoginButton();
        }

        private void LogAppleNavigation()
        {
            if (TryToExecuteCommand())
            {
                ExternalLoginInProgress = true;
                LogEvents.MakeSimpleLogEvent("AppleLogin");
            }
        }

        private void LogFacebookNavigation()
        {
            if (TryToExecuteCommand())
            {
                ExternalLoginInProgress = true;
                LogEvents.MakeSimpleLogEvent("FacebookLogin");
            }
        }
        
        /// <summary>
        /// async void, so callers cannot await it or see its exceptions. LogAppleNavigation calls
        /// TryToExecuteCommand a second time, and only when that call returns true are the progress
        /// flag and the "AppleLogin" event set.
        /// </summary>
        public async void SignInWithApple()
        {
            if (!TryToExecuteCommand())
            {
                return;
            }

            Status = LoadingStatus.Loading;
            LogAppleNavigation();

            var authorizationCode = AppleSignInController.TryGetAuthorizationCode();

            string code = null;
            try
            {
                code = await authorizationCode;
            }
            catch (TaskCanceledException)
            {
                EnableCommand = true;
                CancelAppleLogIn();
            }
            catch (Exception)
            {
                var popupBuilder = new PopupDialogBuilder()
                   .SetTitle(Strings.LoginErrorTitle)
                   .SetMessage(Strings.LoginErrorAppleSystem)
                   .AddButton(new DialogButton(CyrodorStrings.OK, DialogButtonStyle.Default, null));

                DialogPresenter.Show(popupBuilder);
                EnableCommand = true;
                OnAppleLoginError();
                Status = LoadingStatus.Success;
            }

            // After either catch code is still null, so the method stops here. It also stops if
            // the controller produces a null code.
            if (code == null)
            {
                return;
            }

            // This local promise is not stored in the loginPromise field, so Resume and
            // ResetConnect do not act on the Apple exchange.
            var loginPromise = Account.LogOnType == LogOnType.Guest ? AccountManager.GuestUpgradeToApple(code) : AccountManager.AppleLogOn(code);

            loginPromise.OnThen += _ =>
            {
                OnAppleLoginDone();
            };

            loginPromise.OnOtherwise += error =>
            {
                OnAppleLoginError();
                // The generic dialog appears only when AlertMessage.Display returns false for this
                // error.
                if (!AlertMessage.Display(error))
                {
                    var popupBuilder = new PopupDialogBuilder()
                        .SetTitle(Strings.LoginErrorTitle)
                        .SetMessage(Strings.LoginErrorMessage)
                        .AddButton(new DialogButton(CyrodorStrings.OK, DialogButtonStyle.Default, null));

                    DialogPresenter.Show(popupBuilder);
                }
            };
        }

        private void OnAppleLoginDone()
        {
            LogEvents.MakeSimpleLogEvent("AppleLoginCompleted");
            // State is reset before navigation starts.
            ResetStatusAndLoginButton();
            ContinueLogOnNavigation();
        }

        private void OnAppleLoginError()
        {
            LogEvents.MakeSimpleLogEvent("AppleLoginError");
            ResetStatusAndLoginButton();
        }

        private void OnFacebookAuthenticationError()
        {
            LogEvents.MakeSimpleLogEvent("FacebookLoginError");
            ResetStatusAndLoginButton();
        }

        private void OnFacebookAuthenticationWithoutEmail()
        {
            // OK retries the Facebook login after a 300 ms delay on the UI thread. Cancel logs the
            // cancellation and resets the state.
            var popupBuilder = new PopupDialogBuilder()
                .SetMessage(Strings.FacebookMissingEmailPermissionMessage)
                .AddButton(new DialogButton(Strings.OKLabel, DialogButtonStyle.Default,
                    () => {UIThread.PostDelayed(LogInWithFacebook, 300); }
                    ))
                .AddButton(new DialogButton(Strings.CancelLabel, DialogButtonStyle.Cancel, CancelFacebookLogIn));

            DialogPresenter.Show(popupBuilder);
        }

        private void OnFacebookCancel()
        {
            CancelFacebookLogIn();
        }

        /// <summary>
        /// Unlike OnAppleLoginDone, this does not reset status or the button label. Resume resets
        /// them if it finds loginPromise resolved.
        /// </summary>
        private void OnFacebookLoginDone(CyrodorVoid cyrodorVoid)
        {
            LogEvents.MakeSimpleLogEvent("FacebookLoginCompleted");
            ContinueLogOnNavigation();
        }

        private void OnFacebookLogOnComplete(object sender, LogOnEventArgs logOnEventArgs)
        {
            // Status and the button label change at once, while the token exchange waits for the
            // UI thread.
            Status = LoadingStatus.Loading;
            FacebookButtonText = Strings.FacebookLogoutLabel;
            UIThread.Post(() =>
            {
                // Any earlier exchange is cancelled before the new promise replaces it.
                ResetConnect();
                var promise = Account.LogOnType == LogOnType.Guest
                    ? AccountManager.GuestUpgradeToFacebook(logOnEventArgs.Token)
                    : AccountManager.FacebookLogOn(logOnEventArgs.Token);

                loginPromise = promise;
                promise.OnThen += OnFacebookLoginDone;
                promise.OnOtherwise += OnFacebookPromiseError;
            });
        }

        private void OnFacebookLogOnFailed(object sender, LogOnFailEventArgs logOnFailEventArgs)
        {
            // Fail types other than these three are ignored and leave the state unchanged.
            switch (logOnFailEventArgs.FailType)
            {
                case LogOnFailType.Error:
                    OnFacebookAuthenticationError();
                    break;
                case LogOnFailType.NoEmail:
                    OnFacebookAuthenticationWithoutEmail();
                    break;
                case LogOnFailType.Cancel:
                    OnFacebookCancel();
                    break;
            }
        }

        /// <summary>
        /// The error is passed to AlertMessage whatever it returns. The manager is also logged out
        /// of Facebook before the state is reset.
        /// </summary>
        private void OnFacebookPromiseError(Error error)
        {
            LogEvents.MakeSimpleLogEvent("FacebookLoginFailed");
            AlertMessage.Display(error);
            facebookLoginManager.CommandLogOutFacebook();
            ResetStatusAndLoginButton();
        }

        private void ResetConnect()
        {
            // Safe to call when no promise is pending. Clearing the field stops Resume from acting
            // on a cancelled promise.
            loginPromise?.Cancel();
            loginPromise = null;
        }

        private void ResetStatusAndLoginButton()
        {
            ExternalLoginInProgress = false;
            Status = LoadingStatus.Success;
            // Restores the command gate that TryToExecuteCommand closed.
            ResetEnableCommand();
            FacebookButtonText = Strings.FacebookLoginLabel;
        }
    }
}
