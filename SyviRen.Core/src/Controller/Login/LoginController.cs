/*
 * Runs the combined login and create-account screen. The controller holds the current
 * LoginViewMode and uses it for the header title and for choosing which command a submit sends to
 * the model. The mode flips on the view's switch command or from the invalid-credentials dialog.
 * View commands go through OnCommand to model calls, model popup events become dialogs, and
 * keyboard visibility toggles the view's bottom elements. Handlers are attached in SetupView and
 * detached in Dispose, and the keyboard behavior is configured and registered in
 * OnCreateBehaviour.
 */
using System;
using System.Globalization;
using Android.Util;
using Android.Views;
using Android.Webkit;
using SyviRen.Core.Component;
using SyviRen.Core.Model.Login;
using SyviRen.Core.Navigation;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Menu;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller.Login
{
  public class LoginController : SKFlowController<LoginModel, ILoginView>
  {
    private readonly IDialogPresenter dialogPresenter;
    private readonly KeyboardBaseBehavior keyboardBehavior;
    private readonly IUIThreadQueue uiThread;
    /// <summary>
    /// Holds the last visibility passed to the view. It starts false, so a first report of a hidden
    /// keyboard changes nothing.
    /// </summary>
    private bool previousKeyboardVisibility;

    public LoginController(LoginModel model, ILoginView viewHolder, ControllerConstructorParams constructorParams, KeyboardBaseBehavior keyboardBehavior, IDialogPresenter dialogPresenter, IUIThreadQueue uiThread)
      : base(model, viewHolder, constructorParams)
    {
      PageID = "Page_CreateAccount";
      viewHolder.CanSignInWithApple = model.CanSignInWithApple;
      this.dialogPresenter = InstanceHolder.Hold<IDialogPresenter>(dialogPresenter);
      this.keyboardBehavior = InstanceHolder.Hold(keyboardBehavior);
      this.uiThread = InstanceHolder.Hold(uiThread);
    }

    public override string Title
    {
      get
      {
        // For the AppBrand.SELLEZO brand, the create-account and login titles keep their string's
        // case; every other brand gets them upper-cased. Any mode other than CreateAccount gets
        // the login title.
        if (LoginViewMode == LoginViewMode.CreateAccount)
          return AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO
            ? Strings.LoginCreateAccount
            : Strings.LoginCreateAccount.ToUpper();
        return AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO
          ? Strings.AccountLogin
          : Strings.AccountLogin.ToUpper();
      }
    }

    /// <summary>
    /// Set it before SetupView, which passes it to the view. A plain assignment after setup changes
    /// only Title and the submit command; SwitchLoginViewMode also refreshes the header and the
    /// view.
    /// </summary>
    public LoginViewMode LoginViewMode { get; set; }

    /// <summary>
    /// When true, SetupView fills the email field with the model's RecentEmail.
    /// </summary>
    public bool ShowRecentEmail { get; set; }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Unhooks the two handlers SetupView attached, so neither the view nor the model calls
        // into this controller after disposal.
        ViewHolder.Command -= OnCommand;
        Model.PopupEvent -= OnPopupEvent;
      }

      base.Dispose(disposing);
    }

    protected override void DoBinding(Binding bindingView)
    {
      base.DoBinding(bindingView);
      // The old value is ignored. Only the new text is forwarded.
      bindingView.Bind<LoginModel, string>(d => d.FacebookButtonText,
        delegate(string o, string changed) { OnLogOnButtonTextChanged(changed); });
    }

    protected override void OnCreateBehaviour()
    {
      base.OnCreateBehaviour();
      ViewHolder.InitKeyboardResponder(keyboardBehavior);

      keyboardBehavior.Controller = this;
      // Keyboard show and hide reports come back through OnKeyboardVisibilityChanged, which
      // toggles the view's bottom elements.
      keyboardBehavior.OnKeyboardVisibilityChanged += OnKeyboardVisibilityChanged;
      keyboardBehavior.HeightAjustingElement = ViewHolder.AdjustElement;
      keyboardBehavior.AdjustMode = KeyboardAdjustMode.AdjustNothing;
      AddBehaviour(keyboardBehavior);
    }

    protected override void OnCreateHeaderComponents()
    {
      base.OnCreateHeaderComponents();
      var karaokeSkHeader = (SKHeader) NavigationController.Header;
      // This screen hides the burger and overlay menu buttons in the shared header.
      karaokeSkHeader.BurgerButtonVisible = false;
      karaokeSkHeader.OverlayMenuButtonVisible = false;
    }

    protected override void SetupView()
    {
      base.SetupView();
      if (ShowRecentEmail)
        ViewHolder.Email = Model.RecentEmail;
      ViewHolder.Command += OnCommand;
      Model.PopupEvent += OnPopupEvent;
      // Applies the mode chosen before setup, so the view starts in the matching layout.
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
      // Repeated reports of the same state are ignored, so the view is updated only on a real
      // change.
      if (isKeyboardVisible == previousKeyboardVisibility)
        return;
      ViewHolder.SetBottomElementsVisibility(isKeyboardVisible);
      previousKeyboardVisibility = isKeyboardVisible;
    }

    private void OnLoginViewModeChanged()
    {
      var karaokeSkHeader = (SKHeader) NavigationController.Header;
      // The header title is recomputed from the new mode before the view switches its layout.
      karaokeSkHeader.SetTitle(Title, false);
      ViewHolder.ChangeLogOnViewType(LoginViewMode);
    }

    private void OnLogOnButtonTextChanged(string text)
    {
      var isCyrodor = AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO;
      // The model's text is kept as is for AppBrand.SELLEZO and upper-cased for any other brand.
      ViewHolder.SetFacebookButtonText(isCyrodor ? text : text.ToUpper());
    }

    private void OnPopupEvent(PopupEventType type)
    {
      // An OK button with no action, reused by most of the dialogs below.
      var defaultButton = new DialogButton(Strings.OKLabel, DialogButtonStyle.Normal, null);
      // Every popup type gets a non-dismissible dialog.
      var builder = new StyledDialogBuilder().SetIsDismissible(false);
      switch (type)
      {
        case PopupEventType.InvalidCredentials:
          // The important button runs SwitchLoginViewMode, flipping the screen between login and
          // create-account next to the plain OK.
          var button = new DialogButton(Strings.LoginCreateAccount, DialogButtonStyle.Important,
            SwitchLoginViewMode);
          builder.SetTitle(Strings.Error).SetMessage(Strings.LoginMissingInfo).AddButtons(button, defaultButton);
          break;
        case PopupEventType.InvalidEmail:
          builder.SetTitle(Strings.Error).SetMessage(Strings.EmailFormatInvalid).AddButton(defaultButton);
          break;
        case PopupEventType.InvalidPassword:
          builder.SetTitle(Strings.Error)
            .SetMessage(string.Format(CultureInfo.CurrentCulture, Strings.ErrorInvalidPassword, 8))
            .AddButton(defaultButton);
          break;
        case PopupEventType.MissingInformation:
          builder.SetTitle(Strings.Error).SetMessage(Strings.MissingInformationText).AddButton(defaultButton);
          break;
        case PopupEventType.ForgetPassword:
          builder.SetTitle(Strings.LoginPasswordAssistance).SetMessage(Strings.LoginCheckYourInbox)
            .AddButton(defaultButton);
          break;
        case PopupEventType.LoginError:
          builder.SetTitle(Strings.LoginErrorTitle).SetMessage(Strings.LoginErrorMessage).AddButton(defaultButton);
          break;
        case PopupEventType.FacebookLoginError:
          builder.SetTitle(Strings.Error).SetMessage(Strings.FacebookMissingEmailPermissionMessage)
            .AddButton(new DialogButton(Strings.OKLabel, DialogButtonStyle.Normal,
              () => uiThread.PostDelayed(Model.LogInWithFacebook, 300L)))
            .AddButton(new DialogButton(Strings.CancelLabel, DialogButtonStyle.Normal,
              Model.CancelFacebookLogIn));
          break;
      }

      // A popup type not listed above still shows a dialog, built with only the non-dismissible
      // setting and no title, message or buttons.
      dialogPresenter.Show(builder.Build());
    }

    private void OnPrivacyPolicy()
    {
      keyboardBehavior.DismissKeyboard();
      Model.CommandNavigateToPrivacyPolicy();
    }

    private void OnSubmitLogin()
    {
      // As in the other actions that leave the form, the keyboard is dismissed first.
      keyboardBehavior.DismissKeyboard();
      // Email and password are read from the view at submit time. A mode other than CreateAccount
      // or Login sends nothing.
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

    private void SwitchLoginViewMode()
    {
      // Toggles between the two modes. Any other mode value is left as it is, but the header and
      // view are still refreshed.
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
