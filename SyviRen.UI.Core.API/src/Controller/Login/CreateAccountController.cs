/*
 * Drives the create-account screen. It wires the view holder's fields and buttons to
 * CreateAccountModel commands, and it keeps the create button dimmed and unclickable until both
 * email and password hold text. A keyboard behavior adjusts the layout and hides bottom elements
 * while the keyboard shows, and a loading behavior is attached over the view. The Facebook button
 * text follows the model through a binding and, like the title, is uppercased on any brand other
 * than the main one. When the model reports the account created, the controller removes itself and
 * a LogOnController from the navigation stack once its pause transition completes.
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
    public class CreateAccountController : SKController<CreateAccountModel, ICreateAccountView>
    {
        private readonly KeyboardBaseBehavior keyboardBehavior;
        /// <summary>
        /// Last keyboard visibility passed to the view holder. It starts as false, so a first
        /// "hidden" notice is ignored.
        /// </summary>
        private bool previousKeyboardVisibility = false;

        public CreateAccountController(CreateAccountModel model, ICreateAccountView viewHolder, KeyboardBaseBehavior keyboardBehavior) : base(model, viewHolder)
        {
            PageID = "Page_CreateAccount";
            
            // => Update view holder properties
            viewHolder.CanSignInWithApple = model.CanSignInWithApple;

            this.keyboardBehavior = InstanceHolder.Hold(keyboardBehavior);
        }

        public override string Title
        {
            // The main brand shows the string as it is; every other brand gets it uppercased.
            // OnLogOnButtonTextChanged applies the same rule to the Facebook button.
            get { return AppType.Brand == Communication.API.AppBrand.SOUNDTRAXMAIN ? Strings.LoginCreateAccount : Strings.LoginCreateAccount.ToUpper(); }
        }

        /// <summary>
        /// Must be set before SetupView runs, because it is read only there, to decide whether to
        /// prefill the email field with Model.RecentEmail.
        /// </summary>
        public bool ShowRecentEmail { get; set; }

        protected override void DoBinding(Binding bindingView)
        {
            bindingView.Bind<CreateAccountModel, string>(d => d.FacebookButtonText, (o, changed) => 
            {
                this.OnLogOnButtonTextChanged(changed);
            }); 
        }

        protected override void OnCreateBehaviour()
        {
            base.OnCreateBehaviour();
            // Both edit texts are handed to the keyboard behavior. AdjustElement is the element
            // whose bottom margin it adjusts, and its visibility changes arrive in
            // OnKeyboardVisibilityChanged.
            keyboardBehavior.Initialize(View, new IUIElement[] { ViewHolder.EmailEditText, ViewHolder.PasswordEditText });
            keyboardBehavior.Controller = this;
            keyboardBehavior.OnKeyboardVisibilityChanged += OnKeyboardVisibilityChanged;
            keyboardBehavior.HeightAjustingElement = ViewHolder.AdjustElement;
            keyboardBehavior.AdjustMode = KeyboardAdjustMode.AdjustMarginBottom;

            AddBehaviour(keyboardBehavior);
            AddBehaviour(new LoadingBehavior((IUIElementContainer)View, CreateAccountColors.GetInstance().LoadingStyle));
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();
            
            // The header is cast to SKHeader to hide the burger and overlay menu buttons on this
            // screen; a direct cast throws if the header is of another type.
            var header = (Implementation.SKHeader)NavigationController.Header;
            header.BurgerButtonVisible = false;
            header.OverlayMenuButtonVisible = false;
        }

        protected override void SetupView()
        {
            if(ShowRecentEmail)
            {
                ViewHolder.EmailEditText.Text = Model.RecentEmail;
            }

            // Both fields share one handler that checks both fields each time, since a change to
            // either one can enable or disable the button.
            ViewHolder.EmailEditText.SetAfterTextChanged(OnEditTextChanged);
            ViewHolder.PasswordEditText.SetAfterTextChanged(OnEditTextChanged);
            // Pressing return in the password field runs the same action as the create button.
            ViewHolder.PasswordEditText.OnReturnAction = OnCreateAccount;
            ViewHolder.CreateAccountButton.SetClickAction(OnCreateAccount);
            ViewHolder.AlreadyAMemberButton.SetClickAction(Model.CommandNavigateToLogOn);

            // The button starts disabled. The change handlers are registered after any email
            // prefill, so only later edits re-evaluate it.
            ViewHolder.CreateAccountButton.Opacity = 0.5f;
            ViewHolder.CreateAccountButton.EnableClick = false;

            ViewHolder.FacebookButton.SetClickAction(Model.LogInWithFacebook);

            // The Apple button gets a click action only when the model allows Apple sign-in, the
            // same flag the constructor copied to the view holder.
            if(Model.CanSignInWithApple)
            {
                ViewHolder.AppleButton.SetClickAction(Model.SignInWithApple);
            }

            ViewHolder.EULAButtonText.SetClickAction(OnEULA);
            ViewHolder.PrivacyPolicyButtonText.SetClickAction(OnPrivacyPolicy);
        }

        protected override void OnPauseTransitionCompleted()
        {
            base.OnPauseTransitionCompleted();

            // Once the account exists, this screen and the first LogOnController in the list are
            // removed. Returning right after that removal ends the foreach before it moves on over
            // the changed collection.
            if(Model.AccountCreated)
            {
                NavigationController.Controllers.Remove(this);

                foreach(var controller in NavigationController.Controllers)
                {
                    if(controller is LogOnController)
                    {
                        NavigationController.Controllers.Remove(controller);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The keyboard is dismissed first, then the model receives the raw email and password
        /// text.
        /// </summary>
        private void OnCreateAccount()
        {
            keyboardBehavior.DismissKeyboard();

            Model.SendCreateAccountCommand(ViewHolder.EmailEditText.Text, ViewHolder.PasswordEditText.Text);
        }

        private void OnEditTextChanged(string text)
        {
            if(string.IsNullOrEmpty(ViewHolder.EmailEditText.Text) || string.IsNullOrEmpty(ViewHolder.PasswordEditText.Text))
            {
                ViewHolder.CreateAccountButton.Opacity = 0.5f;
                ViewHolder.CreateAccountButton.EnableClick = false;
            }
            else
            {
                ViewHolder.CreateAccountButton.Opacity = 1;
                ViewHolder.CreateAccountButton.EnableClick = true;
            }
        }

        /// <summary>
        /// The EULA and privacy policy links also dismiss the keyboard before the model navigates.
        /// </summary>
        private void OnEULA()
        {
            keyboardBehavior.DismissKeyboard();
            Model.CommandNavigateToEula();
        }

        private void OnKeyboardVisibilityChanged(bool isKeyboardVisible)
        {
            // Repeated notices with the same visibility are dropped, so the view holder only sees
            // real changes.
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

        private void OnPrivacyPolicy()
        {
            keyboardBehavior.DismissKeyboard();
            Model.CommandNavigateToPrivacyPolicy();
        }
    }
}
