/*
 * Drives the combined sign-in and create-account page. The view raises LoginAction commands, which
 * go either to model commands or to local handlers. The model raises PopupEvents, which become
 * system dialogs; both subscriptions are made in SetupView and removed on disposal. LoginViewMode
 * picks which form is shown and which command a submit sends, and toggling it refreshes the header
 * title and the view. A keyboard behaviour is dismissed before navigation or submission and tells
 * the view to adjust its bottom elements as the keyboard shows or hides.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Model.Login;
using System;
using System.Globalization;
using SyviRen.UI.Core.Implementation;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.Resources;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public class LoginController : SKFlowController<LoginModel, ILoginView>
    {
        private readonly IDialogPresenter dialogPresenter;
        private readonly KeyboardBaseBehavior keyboardBehavior;
        private readonly IUIThreadQueue uiThread;
        /// <summary>
        /// Last keyboard state passed to the view; starting at false treats the keyboard as hidden
        /// until told otherwise.
        /// </summary>
        private bool previousKeyboardVisibility = false;

        public LoginController(LoginModel model, ILoginView viewHolder, ControllerConstructorParams constructorParams,
                               KeyboardBaseBehavior keyboardBehavior, IDialogPresenter dialogPresenter, IUIThreadQueue uiThread) : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_CreateAccount";
            // Copied once at construction, so a later change to the model's flag does not reach
            // the view.
            viewHolder.CanSignInWithApple = model.CanSignInWithApple;

            this.dialogPresenter = InstanceHolder.Hold(dialogPresenter);
            this.keyboardBehavior = InstanceHolder.Hold(keyboardBehavior);
            this.uiThread = InstanceHolder.Hold(uiThread);
        }

        /// <summary>
        /// Picks the text by mode and then casing by brand: CreateAccount gives LoginCreateAccount,
        /// any other mode gives AccountLogin, and every brand except Prilavo gets it upper-cased.
        /// </summary>
        public override string Title => (LoginViewMode == LoginViewMode.CreateAccount) ?
                AppType.Brand == AppBrand.Prilavo ? Strings.LoginCreateAccount : Strings.LoginCreateAccount.ToUpper() :
                AppType.Brand == AppBrand.Prilavo ? Strings.AccountLogin : Strings.AccountLogin.ToUpper();

        /// <summary>
        /// Must be set before SetupView, which applies it to the view; afterwards only
        /// SwitchLoginViewMode refreshes the title and view, so assigning it directly does not
        /// update either.
        /// </summary>
        public LoginViewMode LoginViewMode { get; set; }
        /// <summary>
        /// Read only in SetupView, so it must be set before then to prefill the email field with
        /// Model.RecentEmail.
        /// </summary>
        public bool ShowRecentEmail { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the two handlers added in SetupView so neither the view nor the model
                // keeps calling into a disposed controller.
                ViewHolder.Command -= OnCommand;
                Model.PopupEvent -= OnPopupEvent;
            }
            base.Dispose(disposing);
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);
            // The old value is dropped; only the new Facebook button text is passed on for brand
            // casing.
            bindingView.Bind((LoginModel d) => d.FacebookButtonText,
                (o, changed) => OnLogOnButtonTextChanged(changed)
            );
        }

        protected override void OnCreateBehaviour()
        {
            base.OnCreateBehaviour();
            ViewHolder.InitKeyboardResponder(keyboardBehavior);
            keyboardBehavior.Controller = this;
            // Combines with any handlers already attached instead of replacing them.
            keyboardBehavior.OnKeyboardVisibilityChanged = keyboardBehavior.OnKeyboardVisibilityChanged + OnKeyboardVisibilityChanged;
            keyboardBehavior.HeightAjustingElement = ViewHolder.AdjustElement;
            keyboardBehavior.AdjustMode = KeyboardAdjustMode.AdjustVisibility;
            // Registered only after it has been fully configured with the controller, element and
            // adjust mode.
            AddBehaviour(keyboardBehavior);
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();

            var header = (SKHeader)NavigationController.Header;
            header.BurgerButtonVisible = false;
            header.OverlayMenuButtonVisible = false;
        }

        protected override void SetupView()
        {
            base.SetupView();

            if (ShowRecentEmail)
            {
                ViewHolder.Email = Model.RecentEmail;
            }

            ViewHolder.Command += OnCommand;
            Model.PopupEvent += OnPopupEvent;
            // Shows the form for the mode set before setup.
            ViewHolder.ChangeLogOnViewType(LoginViewMode);
        }

        private void OnCommand(LoginAction command)
        {
            switch (command)
            {
                case LoginAction.SubmitLogin:
                    OnSubmitLogin();
                    break;
                case LoginAction.Apple:
                    Model.SignInWithApple();
                    break;
                case LoginAction.Facebook:
                    Model.LogInWithFacebook();
                    break;
                case LoginAction.PrivacyPolicy:
                    OnPrivacyPolicy();
                    break;
                case LoginAction.Eula:
                    OnEULA();
                    break;
                case LoginAction.SwitchViewMode:
                    SwitchLoginViewMode();
                    break;
                case LoginAction.ForgotPassword:
                    OnForgetPassword();
                    break;
            }
        }

        private void OnEULA()
        {
            keyboardBehavior.DismissKeyboard();
            Model.CommandNavigateToEula();
        }

        private void OnForgetPassword()
        {
            keyboardBehavior.DismissKeyboard();
            Model.SendForgotPasswordCommand(ViewHolder.Email);
        }

        private void OnKeyboardVisibilityChanged(bool isKeyboardVisible)
        {
            // Drops repeated notifications of the same state; two "visible" events in a row
            // produce one SetBottomElementsVisibility(true) call.
            if (isKeyboardVisible == previousKeyboardVisibility)
            {
                return;
            }
            ViewHolder.SetBottomElementsVisibility(isKeyboardVisible);
            this.previousKeyboardVisibility = isKeyboardVisible;
        }

        private void OnLoginViewModeChanged()
        {
            var header = (SKHeader)NavigationController.Header;
            // Title is read again after the mode changes, so the header shows the new mode's text
            // right away without animation.
            header.SetTitle(Title, animated: false);
            ViewHolder.ChangeLogOnViewType(LoginViewMode);
        }

        private void OnLogOnButtonTextChanged(string text)
        {
            var shouldBtnTitleBeUpper = AppType.Brand != AppBrand.Prilavo;
            ViewHolder.SetFacebookButtonText(shouldBtnTitleBeUpper ? text.ToUpper() : text);
        }

        private void OnPopupEvent(PopupEventType type)
        {
            // Shared OK button with no action; each case below adds its own message and buttons
            // before the single Show at the end.
            var okButton = new DialogButton(Strings.OKLabel, DialogButtonStyle.NoStyle, null);
            var dialogBuilder = new SystemDialogBuilder();
            switch (type)
            {
                case PopupEventType.InvalidCredentials:
                    // Calls SwitchLoginViewMode, which from the login form moves to account
                    // creation and updates the header and view.
                    var createAccountButton = new DialogButton(Strings.LoginCreateAccount, DialogButtonStyle.NoStyle, SwitchLoginViewMode);
                    dialogBuilder
                        .SetMessage(Strings.LoginMissingInfo)
                        .AddButtons(createAccountButton, okButton);
                    break;
                case PopupEventType.InvalidEmail:
                    dialogBuilder
                        .SetMessage(Strings.EmailFormatInvalid)
                        .AddButton(okButton);
                    break;
                case PopupEventType.InvalidPassword:
                    dialogBuilder
                        .SetTitle(Strings.Error)
                        .SetMessage(String.Format(CultureInfo.CurrentCulture, Strings.ErrorInvalidPassword, 8))
                        .AddButton(okButton);
                    break;
                case PopupEventType.MissingInformation:
                    dialogBuilder
                        .SetMessage(Strings.MissingInformationText)
                        .AddButton(okButton);
                    break;
                case PopupEventType.ForgetPassword:
                    dialogBuilder
                        .SetTitle(Strings.LoginPasswordAssistance)
                        .SetMessage(Strings.LoginCheckYourInbox)
                        .AddButton(okButton);
                    break;
                case PopupEventType.LoginError:
                    dialogBuilder
                        .SetTitle(Strings.LoginErrorTitle)
                        .SetMessage(Strings.LoginErrorMessage)
                        .AddButton(okButton);
                    break;
                case PopupEventType.FacebookLoginError:
                    dialogBuilder
                        .SetMessage(Strings.FacebookMissingEmailPermissionMessage)
                        .AddButton(new DialogButton(Strings.OKLabel, DialogButtonStyle.NoStyle, () => uiThread.PostDelayed(Model.LogInWithFacebook, 300L)))
                        .AddButton(new DialogButton(Strings.CancelLabel, DialogButtonStyle.Emphasized, Model.CancelFacebookLogIn));
                    break;
            }
            dialogPresenter.Show(dialogBuilder.Build());
        }

        private void OnPrivacyPolicy()
        {
            keyboardBehavior.DismissKeyboard();
            Model.CommandNavigateToPrivacyPolicy();
        }

        private void OnSubmitLogin()
        {
            // The keyboard is dismissed first; email and password are then read from the view at
            // submit time.
            keyboardBehavior.DismissKeyboard();
            switch (LoginViewMode)
            {
                case LoginViewMode.CreateAccount:
                    Model.SendCreateAccountCommand(ViewHolder.Email, ViewHolder.Password);
                    break;
                case LoginViewMode.Login:
                    Model.SendLogOnCommand(ViewHolder.Email, ViewHolder.Password);
                    break;
            }
        }

        /// <summary>
        /// Toggles between the two modes; any other mode value is left unchanged, but the header
        /// and view are still refreshed.
        /// </summary>
        private void SwitchLoginViewMode()
        {
            switch (LoginViewMode)
            {
                case LoginViewMode.CreateAccount:
                    LoginViewMode = LoginViewMode.Login;
                    break;
                case LoginViewMode.Login:
                    LoginViewMode = LoginViewMode.CreateAccount;
                    break;
            }
            OnLoginViewModeChanged();
        }
    }
}
