/*
 * Runs the sign-in screen, which covers email and password logon, upgrading a guest to email and
 * password, password reset, Facebook sign-in and Apple sign-in. Each command is gated by
 * TryToExecuteCommand or EnableCommand, sets Status to Loading and posts its work to the UI thread
 * queue; promise callbacks then either call FinishFlow or set Status back to Done and show an
 * alert or raise PopupEvent. Facebook results arrive through the manager's OnLogOnComplete and
 * OnLogOnFailed events, which are attached in the constructor and detached in Dispose. Apple
 * sign-in awaits an authorization code, and both external paths use account.LogOnType to choose
 * between a guest upgrade and an ordinary logon.
 */
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Errors;
using SyviRen.Core.Facebook;
using SyviRen.Core.Logging;
using SyviRen.Core.Navigation;
using SyviRen.Core.Settings;
using SyviRen.Core.Resources;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace SyviRen.Core.Model.Login
{
    /// <summary>
    /// The Model class used to log in
    /// </summary>
    public class LoginModel : FlowModel
    {
        /// <summary>
        /// Read only for LogOnType, which decides whether the Facebook and Apple paths upgrade the
        /// guest account or log on normally.
        /// </summary>
        private readonly IAccount account;

        private readonly IAccountManager accountManager;

        private readonly IAlertMessage alertMessage;

        /// <summary>
        /// Holds LastUsedEmailAddress, which is written after a successful guest upgrade and after
        /// every password logon attempt, whether it succeeds or fails.
        /// </summary>
        private readonly AppSettings appSettings;

        private readonly ICommandManager commandManager;

        private readonly ILogEvents logEvents;

        private readonly IRemoteQuery remoteQuery;

        private readonly IFacebookLoginManager facebookLoginManager;

        /// <summary>
        /// Backing field for ExternalLoginInProgress. It is set to true when Facebook or Apple
        /// sign-in starts, and ResetStatusAndLoginButton clears it.
        /// </summary>
        private bool externalLoginInProgress;

        /// <summary>
        /// Holds only the Facebook logon or upgrade promise. Resume checks it and ResetConnect
        /// cancels and clears it; the Apple and password promises are not stored here.
        /// </summary>
        private Promise<CyrodorVoid, Error> loginPromise;
        
        /// <summary>
        /// Set only by a successful password logon or guest upgrade, so that Status stays Loading
        /// until PauseTransitionComplete consumes the flag.
        /// </summary>
        private bool logOnSuccess;
        
        /// <summary>
        /// The pending guest-upgrade promise. It is cancelled before a new upgrade replaces it and
        /// again on Dispose.
        /// </summary>
        private Promise<CyrodorVoid, Error> sendPromise;

        /// <summary>
        /// Shows the login label at rest and the logout label while a Facebook token is being
        /// exchanged.
        /// </summary>
        private string facebookButtonText;

        private readonly IAppleSignInController appleSignInController;

        /// <summary>
        /// Defines the event
        /// </summary>
        public event Action<PopupEventType> PopupEvent = a => { };

        /// <summary>
        /// Lookaheads require at least eight characters, at least one digit and at least one ASCII
        /// letter, in any order. For example, "abc12345" passes, "abcdefgh" fails for lack of a
        /// digit, and "a1b2" fails for length.
        /// </summary>
        private readonly Regex passwordRegex = new Regex(@"^.*(?=.{8,})(?=.*\d)(?=.*[a-zA-Z]).*$");

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginModel" /> class.
        /// </summary>
        /// <param name="uiThread">The threading message queue.</param>
        /// <param name="alertMessage">The class that displays alerts</param>
        /// <param name="logEvents">The event logging service.</param>
        /// <param name="account">The account class.</param>
        /// <param name="accountManager">The class that handles user accounts.</param>
        /// <param name="facebookLoginManager">The facebook login manager</param>
        /// <param name="appleSignInController">Controller for handling sign in with apple.</param>
        /// <param name="appSettings">The <see cref="AppSettings" /> instance.</param>
        /// <param name="commandManager">The command manager service</param>
        /// <param name="remoteQuery">The remote communication mechanism</param>

        public LoginModel(IUIThreadQueue uiThread, IAlertMessage alertMessage, ILogEvents logEvents, IAccount account, IAccountManager accountManager, IFacebookLoginManager facebookLoginManager, IAppleSignInController appleSignInController, AppSettings appSettings, ICommandManager commandManager, IRemoteQuery remoteQuery) : base(uiThread)
        {
            this.appSettings = InstanceHolder.Hold(appSettings);
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.remoteQuery = InstanceHolder.Hold(remoteQuery);
            this.accountManager = InstanceHolder.Hold(accountManager);
            this.alertMessage = InstanceHolder.Hold(alertMessage);
            this.account = InstanceHolder.Hold(account);
            this.logEvents = InstanceHolder.Hold(logEvents);
            this.facebookButtonText = Strings.FacebookLoginLabel;
            // Unlike the other dependencies, the Facebook manager and the Apple controller are
            // stored without InstanceHolder.Hold. The handlers attached here stay attached until
            // Dispose removes them.
            this.facebookLoginManager = facebookLoginManager;
            this.facebookLoginManager.OnLogOnComplete += this.OnFacebookLogOnComplete;
            this.facebookLoginManager.OnLogOnFailed += this.OnFacebookLogOnFailed;
            this.appleSignInController = appleSignInController;
        }

        /// <summary>
        /// Gets the email that was used in the login
        /// </summary>
        public string RecentEmail => !string.IsNullOrEmpty(this.appSettings?.LastUsedEmailAddress)
                                           ? this.appSettings.LastUsedEmailAddress
                                           : "";

        /// <summary>
        /// Gets a value indicating whether [external login in progress].
        /// </summary>
        public bool ExternalLoginInProgress
        {
            get => this.externalLoginInProgress;
            internal set
            {
                // Returning on an equal value keeps PropertyChanged from firing when nothing
                // changed.
                if (value == this.externalLoginInProgress)
                {
                    return;
                }

                this.externalLoginInProgress = value;
                this.NotifyPropertyChanged("ExternalLoginInProgress");
            }
        }

        /// <summary>
        /// Send the command to navigate to EULA screen
        /// </summary>
        public void CommandNavigateToEula()
        {
            if (this.TryToExecuteCommand())
            {
                this.commandManager.NavigateToEULA();
            }
        }

        /// <summary>
        /// Send the command to navigate to Privacy Policy screen
        /// </summary>
        public void CommandNavigateToPrivacyPolicy()
        {
            if (this.TryToExecuteCommand())
            {
                this.commandManager.NavigateToPrivacy();
            }
        }

        /// <summary>
        /// Only a password logon or guest upgrade that just succeeded sets Status to Done here. The
        /// flag is then cleared so later transitions leave Status alone.
        /// </summary>
        public override void PauseTransitionComplete()
        {
            if (this.logOnSuccess)
            {
                this.Status = LoadingStatus.Done;
                this.logOnSuccess = false;
            }
        }

        public override void Resume()
        {
            base.Resume();
            // If the Facebook promise has already settled when the screen comes back, the button,
            // the in-progress flag and the command gate are all reset.
            if (this.loginPromise != null && this.loginPromise.IsResolved())
            {
                this.ResetStatusAndLoginButton();
            }
        }

        /// <summary>
        /// Sends an upgrade to user/pass command for guest users.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <param name="password">The password.</param>
        public void SendCreateAccountCommand(string email, string password)
        {
            // Validation runs inside the posted action, after trimming. Either an invalid email or
            // a password that fails the regex raises a popup and sets Status to Done without any
            // server call.
            if (this.TryToExecuteCommand())
            {
                this.Status = LoadingStatus.Loading;
                this.UIThread.Post(() =>
                {
                    email = email?.Trim();

                    if (!StringUtils.IsValidEmail(email))
                    {
                        this.PopupEvent(PopupEventType.InvalidEmail);
                        this.Status = LoadingStatus.Done;
                    }
                    else if (!this.IsValidPassword(password))
                    {
                        this.PopupEvent(PopupEventType.InvalidPassword);
                        this.Status = LoadingStatus.Done;
                    }
                    else
                    {
                        // Cancels the previous upgrade promise before its reference is
                        // overwritten.
                        this.sendPromise?.Cancel();
                        
                        this.sendPromise = this.accountManager.GuestUpgradeToUserPass(email, password);
                        this.sendPromise.OnThen += _ =>
                        {
                            // The email is saved only when the upgrade succeeds, unlike LogOn,
                            // which saves it on every outcome.
                            this.appSettings.LastUsedEmailAddress = email;
                            this.appSettings.StoreSettings();

                            this.logOnSuccess = true;
                            this.FinishFlow();
                        };

                        this.sendPromise.OnOtherwise += error =>
                        {
                            this.Status = LoadingStatus.Done;
                            this.alertMessage.Display(error);
                        };
                    }
                });
            }
        }

        /// <summary>
        /// Sends a forgot password command.
        /// </summary>
        /// <param name="email">The email.</param>
        public void SendForgotPasswordCommand(string email)
        {
            if (this.TryToExecuteCommand())
            {
                this.Status = LoadingStatus.Loading;
                // Trims before posting, so the captured email is already trimmed when the posted
                // action validates it.
                email = email?.Trim();
                this.UIThread.Post(() =>
                {
                    if (!StringUtils.IsValidEmail(email))
                    {
                        this.PopupEvent(PopupEventType.InvalidEmail);
                        this.Status = LoadingStatus.Done;
                    }
                    else
                    {
                        // Success ends with the ForgetPassword popup and Status Done, and the flow
                        // does not finish.
                        var result = this.remoteQuery.ResetPassword(email);
                        result.OnThen += _ =>
                        {
                            this.Status = LoadingStatus.Done;
                            this.PopupEvent(PopupEventType.ForgetPassword);
                        };

                        result.OnOtherwise += error =>
                        {
                            this.Status = LoadingStatus.Done;
                            this.alertMessage.Display(error);
                        };
                    }
                });

            }
        }

        /// <summary>
        /// Send the command to log on
        /// </summary>
        /// <param name="email">The email of the user to log on with</param>
        /// <param name="aPassword">The password of the user to log on with</param>
        public void SendLogOnCommand(string email, string aPassword)
        {
            // Checks EnableCommand directly and validates synchronously before posting. Invalid
            // input raises a popup without changing Status, an empty password gives
            // MissingInformation, and the password regex is not applied here.
            if (this.EnableCommand)
            {
                email = email?.Trim();
                if (!StringUtils.IsValidEmail(email))
                {
                    this.PopupEvent(PopupEventType.InvalidEmail);
                }
                else if (string.IsNullOrEmpty(aPassword))
                {
                    this.PopupEvent(PopupEventType.MissingInformation);
                }
                else
                {
                    this.Status = LoadingStatus.Loading;
                    this.UIThread.Post(() => this.LogOn(email, aPassword));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.sendPromise?.Cancel();
                // ResetConnect is posted to the UI thread, where it cancels and clears any
                // Facebook promise.
                this.UIThread.Post(this.ResetConnect);
                this.facebookLoginManager.OnLogOnComplete -= this.OnFacebookLogOnComplete;
                this.facebookLoginManager.OnLogOnFailed -= this.OnFacebookLogOnFailed;
            }
            base.Dispose(disposing);
        }

        private bool IsValidPassword(string password)
        {
            // A null password counts as invalid instead of reaching Regex.Match.
            return password != null && this.passwordRegex.Match(password).Success;
        }

        private void LogOn(string email, string aPassword)
        {
            // On failure, InvalidCredentials gets its own popup. Any other error goes to
            // alertMessage.Display, and only when that returns false is the generic LoginError
            // popup raised.
            var request = this.accountManager.LogOn(email, aPassword);
            request.OnThen += _ =>
            {
                this.logOnSuccess = true;
                this.FinishFlow();
            };

            request.OnOtherwise += error =>
            {
                this.Status = LoadingStatus.Done;
                
                if (error.ErrorType == ErrorType.InvalidCredentials)
                {
                    this.PopupEvent(PopupEventType.InvalidCredentials);
                }
                else if (!this.alertMessage.Display(error))
                {
                    this.PopupEvent(PopupEventType.LoginError);
                }
            };

            // Runs on both success and failure, so the attempted email is remembered even after
            // wrong credentials.
            request.OnAlways += () => this.StoreLastUsedEmail(email);
        }

        private void ResetConnect()
        {
            this.loginPromise?.Cancel();
            this.loginPromise = null;
        }

        /// <summary>
        /// Shared reset for the Facebook and Apple cancel, error and resume paths. It clears the
        /// in-progress flag, sets Status to Done, re-enables commands and restores the login label.
        /// </summary>
        private void ResetStatusAndLoginButton()
        {
            this.ExternalLoginInProgress = false;
            this.Status = LoadingStatus.Done;
            this.ResetEnableCommand();
            this.FacebookButtonText = Strings.FacebookLoginLabel;
        }

        private void StoreLastUsedEmail(string email)
        {
            this.appSettings.LastUsedEmailAddress = email;
            this.appSettings.StoreSettings();
        }

       
        /// <summary>
        /// Gets the FacebookPermission
        /// </summary>
        public static string FacebookPermission => "email";

        /// <summary>
        /// Gets the facebook button label.
        /// </summary>
        public string FacebookButtonText
        {
            get => this.facebookButtonText;
            internal set
            {
                if (value == this.facebookButtonText)
                {
                    return;
                }

                this.facebookButtonText = value;
                this.NotifyPropertyChanged("FacebookButtonText");
            }
        }

        /// <summary>
        /// Command to log in with facebook
        /// </summary>
        public void LogInWithFacebook()
        {
            // The manager call is not gated. The TryToExecuteCommand inside LogFacebookNavigation
            // governs only the in-progress flag and the log event.
            this.facebookLoginManager.CommandLogInFacebook();
            this.LogFacebookNavigation();
        }

        /// <summary>
        /// Resets the login button label on the connect screen.
        /// </summary>
        public void CancelFacebookLogIn() 
        {
            // Public, and also reached from OnFacebookCancel when the manager reports a cancelled
            // logon.
            this.logEvents.MakeSimpleLogEvent("FacebookLoginCancelled");
            this.ResetStatusAndLoginButton();
        }

        private void LogFacebookNavigation()
        {
            if (this.TryToExecuteCommand())
            {
                this.ExternalLoginInProgress = true;
                this.logEvents.MakeSimpleLogEvent("FacebookLogin");
            }
        }

        private void OnFacebookAuthenticationError()
        {
            this.logEvents.MakeSimpleLogEvent("FacebookLoginError");
            this.ResetStatusAndLoginButton();
        }

        private void OnFacebookAuthenticationWithoutEmail()
        {
            // Only raises the popup, so Status, the button label and the in-progress flag are left
            // as they were.
            this.PopupEvent(PopupEventType.FacebookLoginError);
        }

        private void OnFacebookCancel()
        {
            this.CancelFacebookLogIn();
        }

        /// <summary>
        /// Finishes the flow without resetting Status or the button.
        /// </summary>
        private void OnFacebookLoginDone(CyrodorVoid cyrodorVoid)
        {
            this.logEvents.MakeSimpleLogEvent("FacebookLoginCompleted");
            this.FinishFlow();
        }

        /// <summary>
        /// Sets Loading and the logout label at once. The posted action then cancels any earlier
        /// Facebook promise, exchanges the token by upgrade or by logon depending on LogOnType, and
        /// stores the new promise for Resume and ResetConnect.
        /// </summary>
        private void OnFacebookLogOnComplete(object sender, LogOnEventArgs logOnEventArgs)
        {
            this.Status = LoadingStatus.Loading;
            this.FacebookButtonText = Strings.FacebookLogoutLabel;
            this.UIThread.Post(() =>
            {
                this.ResetConnect();
                var promise = this.account.LogOnType == LogOnType.GuestMode
                    ? this.accountManager.GuestUpgradeToFacebook(logOnEventArgs.Token)
                    : this.accountManager.FacebookLogOn(logOnEventArgs.Token);
                this.loginPromise = promise;
                promise.OnThen += this.OnFacebookLoginDone;
                promise.OnOtherwise += this.OnFacebookPromiseError;
            });
        }

        private void OnFacebookLogOnFailed(object sender, LogOnFailEventArgs logOnFailEventArgs)
        {
            // Fail types other than Error, NoEmail and Cancel match no case and are ignored.
            switch (logOnFailEventArgs.FailType)
            {
                case LogOnFailType.Error:
                    this.OnFacebookAuthenticationError();
                    break;
                case LogOnFailType.NoEmail:
                    this.OnFacebookAuthenticationWithoutEmail();
                    break;
                case LogOnFailType.Cancel:
                    this.OnFacebookCancel();
                    break;
            }
        }

        /// <summary>
        /// Besides logging and alerting, this signs out of Facebook before resetting the screen.
        /// </summary>
        private void OnFacebookPromiseError(Error error)
        {
            this.logEvents.MakeSimpleLogEvent("FacebookLoginFailed");
            this.alertMessage.Display(error);
            this.facebookLoginManager.CommandLogOutFacebook();
            this.ResetStatusAndLoginButton();
        }

        #region Apple Sign In

        /// <summary>
        /// Taken directly from the controller's IsCompatible value.
        /// </summary>
        public bool CanSignInWithApple => this.appleSignInController.IsCompatible;

        /// <summary>
        /// Command to "ask" to the OS to sign in with Apple
        /// </summary>
        public async void SignInWithApple()
        {
            // Because the method is async void, exceptions from the awaited task are handled only
            // by the catch blocks below.
            if (this.TryToExecuteCommand())
            {
                this.Status = LoadingStatus.Loading;
                this.LogAppleNavigation();
                var codeTask = this.appleSignInController.TryGetAuthorizationCode();
                string code = null;

                try
                {
                    // A TaskCanceledException is caught first as a user cancel. Any other
                    // exception is treated as a login error and raises the LoginError popup. In
                    // both cases code stays null.
                    code = await codeTask;
                }
                catch (TaskCanceledException)
                {
                    this.EnableCommand = true;
                    this.CancelAppleLogIn();
                }
                catch (Exception)
                {
                    this.PopupEvent(PopupEventType.LoginError);
                    this.EnableCommand = true;
                    this.OnAppleLoginError();
                    this.Status = LoadingStatus.Done;
                }

                // The server exchange runs only when an authorization code was obtained.
                if (code != null)
                {
                    // A guest account is upgraded to Apple; any other logon type gets an ordinary
                    // Apple logon with the same code.
                    Promise<CyrodorVoid, Error> appleLoginPromise = this.account.LogOnType == LogOnType.GuestMode
                        ? this.accountManager.GuestUpgradeToApple(code)
                        : this.accountManager.AppleLogOn(code);

                    appleLoginPromise.OnThen += _ => this.OnAppleLoginDone();

                    appleLoginPromise.OnOtherwise += error =>
                    {
                        this.OnAppleLoginError();
                        // The generic LoginError popup is raised only when alertMessage.Display
                        // returns false.
                        if (!this.alertMessage.Display(error))
                        {
                            this.PopupEvent(PopupEventType.LoginError);
                        }
                    };
                }
            }
        }

        private void CancelAppleLogIn()
        {
            this.logEvents.MakeSimpleLogEvent("AppleLoginCancelled");
            this.ResetStatusAndLoginButton();
        }

        private void LogAppleNavigation()
        {
            // Runs its own TryToExecuteCommand check, separate from the one in SignInWithApple,
            // and only when that check passes does it set the in-progress flag and log the event.
            if (this.TryToExecuteCommand())
            {
                this.ExternalLoginInProgress = true;
                this.logEvents.MakeSimpleLogEvent("AppleLogin");
            }
        }

        /// <summary>
        /// Unlike Facebook success, the screen is reset before the flow finishes.
        /// </summary>
        private void OnAppleLoginDone()
        {
            this.logEvents.MakeSimpleLogEvent("AppleLoginCompleted");
            this.ResetStatusAndLoginButton();
            this.FinishFlow();
        }

        private void OnAppleLoginError()
        {
            this.logEvents.MakeSimpleLogEvent("AppleLoginError");
            this.ResetStatusAndLoginButton();
        }

        #endregion
    }
}
