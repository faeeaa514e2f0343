/*
 * Builds a login screen that switches between signing in and creating an account, and reports
 * every user choice as a LoginAction through the Command event. CreateViewContent builds all
 * elements once: a scroll element sits above a thin adjust element, and the form is stacked inside
 * a constraint container around two horizontal guidelines. ChangeLogOnViewType stores the mode and
 * shows or hides the mode-specific rows through AdjustViewToViewMode. Both edit texts share
 * OnEditTextChanged, which enables the submit button only while both hold text.
 * SetBottomElementsVisibility hides the lower buttons while the keyboard is up and re-anchors the
 * submit button's bottom edge.
 */
using System;
using Android.Text;
using Communication.Galaxie;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Facebook;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Login;
using SyviRen.Core.Values.StyleGetters.Component;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.View.Login
{
    /// <summary>
    /// This view will listen to its contents for different events depending on what is visible at the moment.
    /// Currently there are two different modes for this view.
    /// <br/>
    /// * Account Login : An email and a password text box, a continue button and a forgot password button are present
    /// * Account Creation: An email and a password text box, the legal text with its links, a sign up button, and an Already a member button are present
    /// </summary>
    public class LoginView : LoadView, ILoginView
    {
        /// <summary>
        /// Used as a maximum width only when Apple sign-in is offered, and only for the inputs and
        /// buttons; the legal texts and orText are not capped.
        /// </summary>
        private const int MAX_APPLE_LOGIN_BUTTON_WIDTH = 375;
        /// <summary>
        /// Space added above and below the EULA and privacy policy link texts.
        /// </summary>
        private const int TEXT_BUTTON_PADDING = 5;

        /// <summary>
        /// Starts with an empty handler so Command.Invoke never meets a null delegate, even when
        /// nothing has subscribed.
        /// </summary>
        public event Action<LoginAction> Command = a => { };

        protected override ILoadingBehaviourStyle LoaderStyle { get; } = LoginColors.GetInstance().LoadingStyle;
        /// <summary>
        /// Read straight from the field each time; unlike Email there is no setter.
        /// </summary>
        public string Password => passwordEditText.Text;

        /// <summary>
        /// Stays null unless CanSignInWithApple was true when CreateViewContent ran; every later
        /// use is guarded by the same flag, so the flag should not change after content is built.
        /// </summary>
        private IAppleSignInElement appleButton;
        private ConstraintContainer container;
        private IEditTextElement emailEditText;
        private ITextElement eulaButtonText;
        private IImageTextButtonElement facebookButton;
        private IButtonElement forgotPasswordButton;
        private TextElement legalText;
        private ITextElement orText;
        private IEditTextElement passwordEditText;
        private ITextElement privacyPolicyButtonText;
        /// <summary>
        /// Small gap under the submit button; it is Gone in create-account mode and is the submit
        /// button's bottom anchor while the keyboard is hidden.
        /// </summary>
        private IUIElement submitAfterPaddingElement;
        private UIElement submitBeforePaddingElement;
        private IButtonElement submitButton;
        private IButtonElement switchViewModeButton;
        /// <summary>
        /// Kept as a field, while the bottom guideline stays local to CreateViewContent.
        /// </summary>
        private IGuidelineElement topGuideline;
        /// <summary>
        /// Holds the enum default until ChangeLogOnViewType is called, while the buttons already
        /// show the create-account texts set in CreateViewContent.
        /// </summary>
        private LoginViewMode viewMode;
        /// <summary>
        /// The scroll element's bottom is tied to this element's top, so changing it from outside
        /// changes how far the scroll area reaches.
        /// </summary>
        public IUIElement AdjustElement { get; private set; }
        public bool CanSignInWithApple { get; set; }

        public string Email
        {
            get => emailEditText.Text;
            set => emailEditText.Text = value;
        }

        /// <summary>
        /// Touches elements built by CreateViewContent, so it can only be called after content
        /// exists.
        /// </summary>
        public void ChangeLogOnViewType(LoginViewMode mode)
        {
            viewMode = mode;
            AdjustViewToViewMode();
        }

        public void InitKeyboardResponder(KeyboardBaseBehavior keyboardBehavior)
        {
            // Only the two edit texts are handed to the keyboard behavior.
            keyboardBehavior.Initialize(View, new IUIElement[] {emailEditText, passwordEditText});
        }

        public void SetBottomElementsVisibility(bool isKeyboardVisible)
        {
            // Invisible, not Gone, so the hidden elements keep their space and the constraints
            // tied to them still resolve.
            if (isKeyboardVisible)
            {
                orText.Visibility = Visibility.Invisible;
                facebookButton.Visibility = Visibility.Invisible;
                if (CanSignInWithApple)
                {
                    appleButton.Visibility = Visibility.Invisible;
                }

                // Only touched in Login mode; in create-account mode the button is Gone, and
                // setting it Visible would show it in the wrong mode.
                if (viewMode == LoginViewMode.Login)
                {
                    forgotPasswordButton.Visibility = Visibility.Invisible;
                }

                switchViewModeButton.Visibility = Visibility.Invisible;
            }
            else
            {
                orText.Visibility = Visibility.Visible;
                facebookButton.Visibility = Visibility.Visible;
                if (CanSignInWithApple)
                {
                    appleButton.Visibility = Visibility.Visible;
                }

                switchViewModeButton.Visibility = Visibility.Visible;
                if (viewMode == LoginViewMode.Login)
                {
                    forgotPasswordButton.Visibility = Visibility.Visible;
                }
            }


            // Copies the container's current constraints, replaces only the submit button's bottom
            // link and applies the copy back; changes to the set have no effect until ApplyTo
            // runs.
            var newGuidelines = new SCConstraintSet();
            newGuidelines.Clone(container);
            newGuidelines.Clear(submitButton, ConstraintSide.Bottom);

            if (isKeyboardVisible)
            {
                // With the keyboard up, the submit button's bottom is pinned, with a medium
                // margin, to the bottom of the element the set is applied to, not to the hidden
                // rows.
                newGuidelines.Connect(submitButton, ConstraintSide.Bottom, null, ConstraintSide.Bottom, MarginDimensions.MEDIUM_MARGIN);
            }
            else
            {
                // Restores the link made in CreateViewContent: submit button bottom to the top of
                // the padding element below it.
                newGuidelines.Connect(submitButton, ConstraintSide.Bottom, submitAfterPaddingElement, ConstraintSide.Top, 0);
            }

            newGuidelines.ApplyTo(container);
        }

        public void SetFacebookButtonText(string title)
        {
            facebookButton.Text = title;
        }

        protected override void CreateViewContent()
        {
            var colors = LoginColors.GetInstance();

            View.BackgroundColor = colors.Background;

            // The SELLEZO brand keeps button text as written and uses the dark Apple theme; every
            // other brand gets upper-cased text and the light theme.
            var isSystemBrand = AppType.Brand == AppBrand.SELLEZO;

            // Fixed height mode; the actual height comes from the constraints applied to View
            // below.
            var VSElement = new VerticalScrollElement
            {
                HeightMode = SizeMode.Fix,
                WidthMode = SizeMode.MatchParent
            };

            View.AddChild(VSElement);

            // Pinned to the bottom of View; the scroll element ends where this element begins.
            AdjustElement = new UIElement
            {
                Height = 1,
                WidthMode = SizeMode.MatchParent
            };

            View.AddChild(AdjustElement);

            //Because w just added the scroll view to the base view, we need to use a temp constraintSet to do
            //that relationship with them

            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(View);
            constraintSet.ConstrainHeight(VSElement, -1);
            // The scroll element runs from View's top to AdjustElement's top, and AdjustElement is
            // held against View's bottom.
            constraintSet.Connect(VSElement, ConstraintSide.Top, null, ConstraintSide.Top, 0);
            constraintSet.Connect(VSElement, ConstraintSide.Bottom, AdjustElement, ConstraintSide.Top, 0);

            constraintSet.Connect(AdjustElement, ConstraintSide.Bottom, null, ConstraintSide.Bottom, 0);
            constraintSet.ApplyTo(View);

            // Width comes from the shorter screen side, so it stays the same in both orientations;
            // with a shorter side of 400 and a percentage of 0.8 it would be 320, and the int cast
            // drops any fraction.
            container = new ConstraintContainer(ContainerStyle.LoginMainContainer)
            {
                Width = (int) (DefaultStyles.ScreenShorterSide * Dimensions.LOGIN_WIDTH_PERCENTAGE),
                PaddingBottom = 0,
                PaddingTop = 10
            };

            VSElement.AddChild(container);

            emailEditText = new EditTextElement(colors.EmailEditTextStyle)
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                KeyboardType = KeyboardType.Email,
                KeyboardAppearance = KeyboardAppearance.Light,
                KeyboardReturnType = KeyboardReturnType.Next,
                Hint = Strings.EmailHint,
                Font = colors.EmailEditTextStyle.Font
            };

            // Both fields share one handler, so a change in either re-checks both.
            emailEditText.SetAfterTextChanged(OnEditTextChanged);
            container.AddChild(emailEditText);

            passwordEditText = new EditTextElement(colors.PasswordEditTextStyle)
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                KeyboardType = KeyboardType.Password,
                KeyboardAppearance = KeyboardAppearance.Light,
                KeyboardReturnType = KeyboardReturnType.Next,
                Hint = Strings.LoginPasswordHint,
                Font = colors.EmailEditTextStyle.Font
            };

            passwordEditText.SetAfterTextChanged(OnEditTextChanged);
            // Pressing return in the password field raises SubmitLogin directly, without going
            // through the submit button's EnableClick state.
            passwordEditText.OnReturnAction = OnSubmitLogin;
            container.AddChild(passwordEditText);

            // Kept to one line; the font shrinks to fit the width instead of wrapping.
            legalText = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                Text = Strings.CreateAccountLegalText,
                TextColor = colors.LegalTextColor,
                Lines = 1,
                AdjustFontSizeToWidth = true,
                Font = Fonts.LIGHT.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextAlignment = TextAlignment.Center
            };

            container.AddChild(legalText);

            eulaButtonText = new TextElement
            {
                WidthMode = SizeMode.Wrap,
                TextAlignment = TextAlignment.Center,
                Lines = 1,
                Text = Strings.EndUserLicenseAgreement,
                Font = Fonts.SEMIBOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextColor = Colors.OrangeColor,
                PaddingTop = TEXT_BUTTON_PADDING,
                PaddingBottom = TEXT_BUTTON_PADDING
            };

            // The link texts only raise Command; opening the documents is left to whoever handles
            // the event.
            eulaButtonText.SetClickAction(()=> Command.Invoke(LoginAction.Eula), true);
            container.AddChild(eulaButtonText);

            privacyPolicyButtonText = new TextElement
            {
                WidthMode = SizeMode.Wrap,
                TextAlignment = TextAlignment.Center,
                Lines = 1,
                Text = Strings.PrivacyPolicyLabel,
                Font = Fonts.SEMIBOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextColor = Colors.OrangeColor,
                PaddingTop = TEXT_BUTTON_PADDING,
                PaddingBottom = TEXT_BUTTON_PADDING
            };

            privacyPolicyButtonText.SetClickAction(() => Command.Invoke(LoginAction.PrivacyPolicy), true);
            container.AddChild(privacyPolicyButtonText);

            submitBeforePaddingElement = new UIElement
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                Height = MarginDimensions.MEDIUM_MARGIN
            };

            container.AddChild(submitBeforePaddingElement);

            // Starts half transparent and not clickable because both fields start empty;
            // OnEditTextChanged changes both properties together.
            submitButton = new ButtonElement(colors.CreateAccountButtonStyle)
            {
                Text = isSystemBrand ? Strings.CreateAccountButtonText : Strings.CreateAccountButtonText.ToUpper(),
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                Opacity = 0.5f,
                EnableClick = false
            };

            submitButton.SetClickAction(OnSubmitLogin, true);
            container.AddChild(submitButton);

            submitAfterPaddingElement = new UIElement
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                Height = MarginDimensions.SMALL_MARGIN
            };

            container.AddChild(submitAfterPaddingElement);

            forgotPasswordButton = new ButtonElement(colors.ForgotPasswordButtonStyle)
            {
                Text = Strings.LoginForgotPwdButtonLabel,
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE
            };

            forgotPasswordButton.SetClickAction(() => Command.Invoke(LoginAction.ForgotPassword), true);
            container.AddChild(forgotPasswordButton);

            orText = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                Text = Strings.OrText,
                TextColor = colors.OrText,
                Font = Fonts.NORMAL.WithSize(FontDimensions.XLARGE_FONT_SIZE)
            };

            container.AddChild(orText);

            facebookButton = new FacebookButtonElement()
            {
                Height = Dimensions.EXTERNAL_LOGIN_BUTTON_HEIGHT,
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                TextColor = colors.FacebookText
            };

            facebookButton.SetClickAction(() => Command.Invoke(LoginAction.Facebook), true);
            container.AddChild(facebookButton);

            if (CanSignInWithApple)
            {
                // Set on the type before the button is constructed, so the new instance is built
                // with the chosen theme.
                AppleSignInElement.AppleButtonTheme = isSystemBrand ? AppleButtonTheme.Dark : AppleButtonTheme.Light;

                appleButton = new AppleSignInElement()
                {
                    Height = Dimensions.EXTERNAL_LOGIN_BUTTON_HEIGHT,
                    WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                    CornerRadius = GenericButtonStyle.GetInstance().CornerRadius
                };
                appleButton.SetClickAction(() => Command.Invoke(LoginAction.Apple), true);
                container.AddChild(appleButton);
            }

            switchViewModeButton = new ButtonElement(colors.AlreadyAMemberButtonStyle)
            {
                Text = Strings.CreateAccountAlreadyAMemberButtonText,
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE
            };

            switchViewModeButton.SetClickAction(() => Command.Invoke(LoginAction.SwitchViewMode), true);
            container.AddChild(switchViewModeButton);

            // The guidelines sit at position minus and plus range: 0.53 and 0.67 with an Apple
            // button, 0.58 and 0.72 without. The form stack ends above the first, orText sits
            // between them, and the external login buttons start below the second, so everything
            // moves down when there is one button fewer below.
            var position = CanSignInWithApple ? 0.6f : 0.65f;
            var range = 0.07f;

            topGuideline = new GuidelineElement
            {
                Orientation = Orientation.Horizontal,
                PercentMargin = position - range
            };

            container.AddChild(topGuideline);

            var bottomGuideline = new GuidelineElement
            {
                Orientation = Orientation.Horizontal,
                PercentMargin = position + range
            };

            container.AddChild(bottomGuideline);

            //We cant center a vertical chain to a guideline, we need to create a temp constraint set here

            constraintSet = new SCConstraintSet();
            // Cloning after every AddChild lets the set refer to all children, including both
            // guidelines.
            constraintSet.Clone(container);

            // Each listed element is centered horizontally in the container; the Apple button is
            // centered later inside its own branch because it may not exist.
            constraintSet.CenterHorizontally(emailEditText, null);
            constraintSet.CenterHorizontally(passwordEditText, null);
            constraintSet.CenterHorizontally(submitButton, null);
            constraintSet.CenterHorizontally(submitAfterPaddingElement, null);
            constraintSet.CenterHorizontally(forgotPasswordButton, null);
            constraintSet.CenterHorizontally(facebookButton, null);
            constraintSet.CenterHorizontally(switchViewModeButton, null);
            constraintSet.CenterHorizontally(legalText, null);
            constraintSet.CenterHorizontally(privacyPolicyButtonText, null);
            constraintSet.CenterHorizontally(eulaButtonText, null);

            constraintSet.ConstrainHeight(orText, -1);

            if (CanSignInWithApple)
            {
                // Caps the form width so the other inputs and buttons line up with the Apple
                // button.
                constraintSet.ConstrainMaxWidth(emailEditText, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                constraintSet.ConstrainMaxWidth(passwordEditText, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                constraintSet.ConstrainMaxWidth(submitButton, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                constraintSet.ConstrainMaxWidth(forgotPasswordButton, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                constraintSet.ConstrainMaxWidth(facebookButton, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                constraintSet.ConstrainMaxWidth(appleButton, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                constraintSet.ConstrainMaxWidth(switchViewModeButton, MAX_APPLE_LOGIN_BUTTON_WIDTH);
            }

            // One vertical stack from email down to the forgot password button, with only its
            // bottom end tied to the top guideline, so the form grows upward from it.
            constraintSet.Connect(emailEditText, ConstraintSide.Bottom, passwordEditText, ConstraintSide.Top,
                MarginDimensions.MEDIUM_MARGIN);

            constraintSet.Connect(passwordEditText, ConstraintSide.Bottom, legalText, ConstraintSide.Top,
                MarginDimensions.SMALL_MARGIN);
            constraintSet.Connect(legalText, ConstraintSide.Bottom, eulaButtonText, ConstraintSide.Top, 0);
            constraintSet.Connect(eulaButtonText, ConstraintSide.Bottom, privacyPolicyButtonText, ConstraintSide.Top, 0);
            // Rows hidden in one mode are Gone, so the stack closes up around them without further
            // constraint changes.
            constraintSet.Connect(privacyPolicyButtonText, ConstraintSide.Bottom, submitBeforePaddingElement, ConstraintSide.Top, 0);
            constraintSet.Connect(submitBeforePaddingElement, ConstraintSide.Bottom, submitButton, ConstraintSide.Top,0);
            constraintSet.Connect(submitButton, ConstraintSide.Bottom, submitAfterPaddingElement, ConstraintSide.Top,0);
            constraintSet.Connect(submitAfterPaddingElement, ConstraintSide.Bottom, forgotPasswordButton, ConstraintSide.Top, 0);
            constraintSet.Connect(forgotPasswordButton, ConstraintSide.Bottom, topGuideline, ConstraintSide.Top,0);

            // Margins of 4 on both sides keep orText clear of either guideline.
            constraintSet.Connect(orText, ConstraintSide.Top, topGuideline, ConstraintSide.Bottom, 4);
            constraintSet.Connect(orText, ConstraintSide.Bottom, bottomGuideline, ConstraintSide.Top, 4);

            // The lower buttons hang from the bottom guideline: Facebook, then Apple when present,
            // then the mode switch button.
            constraintSet.Connect(facebookButton, ConstraintSide.Top, bottomGuideline, ConstraintSide.Bottom, 0);

            if (CanSignInWithApple)
            {
                constraintSet.CenterHorizontally(appleButton, null);
                constraintSet.Connect(appleButton, ConstraintSide.Top, facebookButton, ConstraintSide.Bottom,
                    MarginDimensions.SMALL_MARGIN);
                // With the Apple button, the switch button follows it with a medium margin;
                // without it, the switch button follows Facebook directly.
                constraintSet.Connect(switchViewModeButton, ConstraintSide.Top, appleButton,
                    ConstraintSide.Bottom,
                    MarginDimensions.MEDIUM_MARGIN);
            }
            else
            {
                constraintSet.Connect(switchViewModeButton, ConstraintSide.Top, facebookButton, ConstraintSide.Bottom, MarginDimensions.MEDIUM_MARGIN);
            }

            constraintSet.ApplyTo(container);
        }

        /// <summary>
        /// Only the mode-specific rows and the two button texts change here; the constraints set up
        /// in CreateViewContent stay as they are.
        /// </summary>
        private void AdjustViewToViewMode()
        {
            var isSystemBrand = AppType.Brand == AppBrand.SELLEZO;
            var colors = LoginColors.GetInstance();
            var isIOS = DeviceUtils.Platform == Platform.IOS;

            switch (viewMode)
            {
                // Create-account mode shows the legal text and both links and removes the padding
                // row and the forgot password button from the layout.
                case LoginViewMode.CreateAccount:
                    legalText.Visibility = Visibility.Visible;
                    eulaButtonText.Visibility = Visibility.Visible;
                    privacyPolicyButtonText.Visibility = Visibility.Visible;
                    submitAfterPaddingElement.Visibility = Visibility.Gone;
                    forgotPasswordButton.Visibility = Visibility.Gone;

                    // On iOS the heights change along with visibility: shown rows go back to Wrap
                    // and hidden ones get height 0.
                    if (isIOS)
                    {
                        legalText.HeightMode = SizeMode.Wrap;
                        eulaButtonText.HeightMode = SizeMode.Wrap;
                        privacyPolicyButtonText.HeightMode = SizeMode.Wrap;
                        submitAfterPaddingElement.Height = 0;
                        forgotPasswordButton.Height = 0;
                    }

                    // Same text rule as in CreateViewContent, so switching back gives the same
                    // label as the first build.
                    submitButton.Text = isSystemBrand ? Strings.CreateAccountButtonText : Strings.CreateAccountButtonText.ToUpper();
                    switchViewModeButton.Text = Strings.CreateAccountAlreadyAMemberButtonText;

                    break;
                // Login mode is the reverse: the legal rows are Gone and the padding row and
                // forgot password button return.
                case LoginViewMode.Login:
                    legalText.Visibility = Visibility.Gone;
                    eulaButtonText.Visibility = Visibility.Gone;
                    privacyPolicyButtonText.Visibility = Visibility.Gone;
                    submitAfterPaddingElement.Visibility = Visibility.Visible;
                    forgotPasswordButton.Visibility = Visibility.Visible;

                    if (isIOS)
                    {
                        legalText.Height = 0;
                        eulaButtonText.Height = 0;
                        privacyPolicyButtonText.Height = 0;
                        // Restores the heights that CreateViewContent gave these two elements,
                        // undoing the zero heights set in create-account mode.
                        submitAfterPaddingElement.Height = MarginDimensions.SMALL_MARGIN;
                        forgotPasswordButton.Height = colors.ForgotPasswordButtonStyle.Height;
                    }

                    submitButton.Text = isSystemBrand ? Strings.Continue : Strings.Continue.ToUpper();
                    switchViewModeButton.Text = Strings.AccountLogonNotAMemberYetButtonText;
                    break;
            }
        }

        /// <summary>
        /// The text argument is ignored; both fields are read directly, so with email "a" and an
        /// empty password the button stays at 0.5 opacity and does not respond to clicks.
        /// </summary>
        private void OnEditTextChanged(string text)
        {
            if (string.IsNullOrEmpty(emailEditText.Text) || string.IsNullOrEmpty(passwordEditText.Text))
            {
                submitButton.Opacity = 0.5f;
                submitButton.EnableClick = false;
            }
            else
            {
                submitButton.Opacity = 1f;
                submitButton.EnableClick = true;
            }
        }

        /// <summary>
        /// Shared by the submit button and the password field's return key, so both raise the same
        /// action.
        /// </summary>
        private void OnSubmitLogin()
        {
            Command.Invoke(LoginAction.SubmitLogin);
        }
    }
}
