/*
 * Drives the log-on screen. It prefills the email with the model's last used address, wires fields
 * and buttons to LogOnModel commands, and keeps the log-on button dimmed and unclickable until
 * both email and password hold text. A keyboard behavior adjusts the layout and toggles the bottom
 * elements, and a loading behavior covers the view. When the model reports the log-on done, the
 * controller removes itself and the first CreateAccountController from the navigation stack once
 * its pause transition completes.
 */
using System;

using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.API.Model.Login;
using SyviRen.UI.Core.API.Values.ColorGetters.Login;
using SyviRen.UI.Core.Implementation;
using SyviRen.UI.Core.Resources;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public class LogOnController : SKController<LogOnModel, ILogOnView>
    {
        private readonly KeyboardBaseBehavior keyboardBehavior;
        /// <summary>
        /// Last keyboard visibility sent to the view holder. It starts as false, so a first
        /// "hidden" notice changes nothing.
        /// </summary>
        private bool previousKeyboardVisibility = false;
        
        public LogOnController(LogOnModel model, ILogOnView viewHolder, KeyboardBaseBehavior keyboardBehavior) : base(model, viewHolder)
        {
            PageID = "Page_log_on";

            // => Update view holder properties
            viewHolder.CanSignInWithApple = model.CanSignInWithApple;

            this.keyboardBehavior = InstanceHolder.Hold(keyboardBehavior);
        }

        public override string Title
        {
            // The main brand uses the string as it is; any other brand gets it uppercased.
            get { return AppType.Brand == Communication.API.AppBrand.SOUNDTRAXMAIN ? Strings.AccountLogin : Strings.AccountLogin.ToUpper(); }
        }

        protected override void DoBinding(Binding bindingView)
        {
            // Changes of FacebookButtonText on the bound model go to OnLogOnButtonTextChanged,
            // which applies the brand casing rule.
            bindingView.Bind<CreateAccountModel, string>(d => d.FacebookButtonText, (o, changed) => 
            {
                this.OnLogOnButtonTextChanged(changed);
            }); 
        }

        protected override void OnCreateBehaviour()
        {
            base.OnCreateBehaviour();

            // The keyboard behavior watches both edit texts and adjusts AdjustElement's bottom
            // margin while the keyboard is shown.
            keyboardBehavior.Initialize(View, new IUIElement[] { ViewHolder.EmailEditText, ViewHolder.PasswordEditText });
            keyboardBehavior.Controller = this;
            keyboardBehavior.OnKeyboardVisibilityChanged += OnKeyboardVisibilityChanged;
            keyboardBehavior.HeightAjustingElement = ViewHolder.AdjustElement;
            keyboardBehavior.AdjustMode = KeyboardAdjustMode.AdjustMarginBottom;
            
            AddBehaviour(keyboardBehavior);
            AddBehaviour(new LoadingBehavior((IUIElementContainer)View, LogOnColors.GetInstance().LoadingStyle));
        }
        
        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();
            
            // A direct cast to SKHeader, used to hide the burger and overlay menu buttons; it
            // throws if the header is of another type.
            var header = (Implementation.SKHeader)NavigationController.Header;
            header.BurgerButtonVisible = false;
            header.OverlayMenuButtonVisible = false;
        }
        
        protected override void OnPauseTransitionCompleted()
        {
            base.OnPauseTransitionCompleted();
            
            // After a successful log-on, this screen and the first CreateAccountController are
            // removed. The return right after that removal stops the foreach from going on over
            // the changed list.
            if(Model.LogOnDone)
            {
                NavigationController.Controllers.Remove(this);

                foreach(var controller in NavigationController.Controllers)
                {
                    if(controller is CreateAccountController)
                    {
                        NavigationController.Controllers.Remove(controller);
                        return;
                    }
                }
            }
        }
        
        protected override void SetupView()
        {
            // The prefill happens before the change handlers are attached, and the button is set
            // disabled afterwards, so the button stays off until an edit fills both fields.
            ViewHolder.EmailEditText.Text = Model.LastUsedEmailAddress;
            ViewHolder.PasswordEditText.OnReturnAction = LoginButtonClick;
            ViewHolder.LogOnButton.SetClickAction(LoginButtonClick);
            // The email typed so far is passed along, just as ForgotPasswordButtonClick passes it
            // to the model.
            ViewHolder.NotYetAMemberButton.SetClickAction(() => Model.SendNotYetAMemberCommand(ViewHolder.EmailEditText.Text));
            ViewHolder.ForgotPasswordButton.SetClickAction(ForgotPasswordButtonClick);
            ViewHolder.EmailEditText.SetAfterTextChanged(OnEditTextChanged);
            ViewHolder.PasswordEditText.SetAfterTextChanged(OnEditTextChanged);

            ViewHolder.LogOnButton.Opacity = 0.5f;
            ViewHolder.LogOnButton.EnableClick = false;

            ViewHolder.FacebookButton.SetClickAction(Model.LogInWithFacebook);

            if(Model.CanSignInWithApple)
            {
                ViewHolder.AppleButton.SetClickAction(Model.SignInWithApple);
            }
        }
        
        private void ForgotPasswordButtonClick()
        {
            keyboardBehavior.DismissKeyboard();
            Model.SendForgotPasswordCommand(ViewHolder.EmailEditText.Text);
        }
        
        /// <summary>
        /// Used both by the log-on button and by the password field's return key. It dismisses the
        /// keyboard before sending the raw credentials.
        /// </summary>
        private void LoginButtonClick()
        {
            keyboardBehavior.DismissKeyboard();
            Model.SendLogOnCommand(ViewHolder.EmailEditText.Text, ViewHolder.PasswordEditText.Text);
        }

        private void OnEditTextChanged(string text)
        {
            // The text argument is ignored; both fields are checked. For example, an empty email
            // with any password leaves opacity at 0.5 and clicks off.
            if(string.IsNullOrEmpty(ViewHolder.EmailEditText.Text) || string.IsNullOrEmpty(ViewHolder.PasswordEditText.Text))
            {
                ViewHolder.LogOnButton.Opacity = 0.5f;
                ViewHolder.LogOnButton.EnableClick = false;
            }
            else
            {
                ViewHolder.LogOnButton.Opacity = 1;
                ViewHolder.LogOnButton.EnableClick = true;
            }
        }

        private void OnKeyboardVisibilityChanged(bool isKeyboardVisible)
        {
            // Only real changes reach the view holder; repeated notices with the same value are
            // dropped.
            if(isKeyboardVisible == previousKeyboardVisibility)
            {
                return;
            }
            
            ViewHolder.SetBottomElementsVisibility(isKeyboardVisible);
            previousKeyboardVisibility = isKeyboardVisible;
        }

        private void OnLogOnButtonTextChanged(string text)
        {
            var isMainBrand = AppType.Brand == Communication.API.AppBrand.SOUNDTRAXMAIN;
            ViewHolder.FacebookButton.Text = isMainBrand ? text : text.ToUpper();
        }
    }
}
