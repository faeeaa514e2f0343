/*
 * Builds a sign-in and create-account screen. A scrolling constraint container holds email and
 * password fields, legal links, a submit button and a forgot-password button, then an "or"
 * separator between two guidelines, a Facebook button, an optional Apple button and a mode-switch
 * button. CreateViewContent creates the elements and chains them vertically. ChangeLogOnViewType
 * records the mode and swaps visibility and labels, and SetBottomElementsVisibility hides the
 * lower controls and re-anchors the submit button while the keyboard is up. Taps are not handled
 * here but raised as LoginAction values through the Command event, and CanSignInWithApple must be
 * set before CreateViewContent runs.
 */
using System;
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.Facebook;
using SyviRen.UI.Core.API.UIElement.Container;
using SyviRen.UI.Core.API.Utils.Resolve;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Login;
using SyviRen.UI.Core.API.Values.StyleGetters.Component;
using SyviRen.UI.Core.API.View.Login.Behavior;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Color = Cyrodor.UI.Core.API.Utils.Color;

namespace SyviRen.UI.Core.API.View.Login
{
    public class LoginView : LoadView, ILoginView
    {
        /// <summary>
        /// Applied as a maximum width to the fields and buttons only when the Apple button is
        /// shown, so the column of controls is capped at 375 however wide the percentage width
        /// would make it.
        /// </summary>
        private const int MAX_APPLE_LOGIN_BUTTON_WIDTH = 375;
        /// <summary>
        /// Added above and below each of the two link texts, so the EULA and privacy links stacked
        /// between the legal line and the submit button are spaced 5 apart on each side.
        /// </summary>
        private const int TEXT_BUTTON_PADDING = 5;

        /// <summary>
        /// Created only when CanSignInWithApple is true while CreateViewContent runs; otherwise it
        /// stays null, and every use of it in this class sits behind the same flag.
        /// </summary>
        private IAppleSignInElement appleButton;

        /// <summary>
        /// Parent of all form elements; SetBottomElementsVisibility clones its constraints, changes
        /// one link and re-applies them.
        /// </summary>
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
        /// Spacer between the submit button and the forgot-password button; it is hidden and, on
        /// Android, zero-height in create-account mode.
        /// </summary>
        private IUIElement submitAfterPaddingElement;
        /// <summary>
        /// Spacer directly above the submit button; the button's top hangs from its bottom whenever
        /// the keyboard is hidden.
        /// </summary>
        private UIElement submitBeforePaddingElement;
        private IButtonElement submitButton;
        private IButtonElement switchViewModeButton;

        /// <summary>
        /// Kept as a field while the lower guideline is a local; together they bound the band where
        /// the "or" text sits.
        /// </summary>
        private IGuidelineElement topGuideline;

        /// <summary>
        /// Read by SetBottomElementsVisibility to decide whether the forgot-password button may
        /// reappear, so it must be set through ChangeLogOnViewType to stay in step with the visible
        /// layout.
        /// </summary>
        private LoginViewMode viewMode;

        public string Password => passwordEditText.Text;

        /// <summary>
        /// Full-width strip, 1 high, pinned to the top of the View; the scroll area starts at its
        /// bottom, so a change to its height moves the whole form down or up.
        /// </summary>
        public IUIElement AdjustElement { get; private set; }

        /// <summary>
        /// Read once from the colors singleton when the view is constructed.
        /// </summary>
        protected override ILoadingBehaviourStyle LoaderStyle { get; } =
            LoginColors.GetInstance().LoadingStyle;

        /// <summary>
        /// Must be set before CreateViewContent, since that method decides from it whether to build
        /// and constrain the Apple button.
        /// </summary>
        public bool CanSignInWithApple { get; set; }

        public string Email
        {
            get => emailEditText.Text;
            set => emailEditText.Text = value;
        }

        /// <summary>
        /// Needs CreateViewContent to have run, because AdjustViewToViewMode writes to the elements
        /// it creates.
        /// </summary>
        public void ChangeLogOnViewType(LoginViewMode mode)
        {
            viewMode = mode;
            AdjustViewToViewMode();
        }

        /// <summary>
        /// Hands only the two text fields to the keyboard behavior along with the root View; both
        /// must already exist.
        /// </summary>
        public void InitKeyboardResponder(KeyboardBaseBehavior keyboardBehavior)
        {
            keyboardBehavior.Initialize(View, new IUIElement[]
            {
                emailEditText,
                passwordEditText
            });
        }

        /// <summary>
        /// While the keyboard shows, the lower controls are set to Gone and the submit button is
        /// pinned near the container's top. When it hides, they come back, except that the
        /// forgot-password button returns only in Login mode and otherwise stays Gone.
        /// </summary>
        public void SetBottomElementsVisibility(bool isKeyboardVisible)
        {
            if (isKeyboardVisible)
            {
                orText.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
                facebookButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
                if (CanSignInWithApple)
                {
                    appleButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
                }
                forgotPasswordButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
                switchViewModeButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
            }
            else
            {
                orText.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;
                facebookButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;
                if (CanSignInWithApple)
                {
                    appleButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;
                }
                switchViewModeButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;

                // In create-account mode the forgot-password button is left hidden, so it never
                // reappears there when the keyboard closes.
                if (viewMode == LoginViewMode.Login)
                {
                    forgotPasswordButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;
                }
            }

            // Cloning copies the container's current constraints, so only the submit button's top
            // link changes and every other link survives the re-apply.
            SCConstraintSet set = new SCConstraintSet();
            set.Clone(container);
            // The old top link is cleared first so the button is never tied to two tops at once
            // when the new link is added.
            set.Clear(submitButton, ConstraintSide.Top);
            if (isKeyboardVisible)
            {
                // A null target refers to the parent here, as with the scroll and AdjustElement
                // links, so the button's top sits a medium margin below the container's top.
                set.Connect(submitButton, ConstraintSide.Top, null, ConstraintSide.Top, Values.MarginDimensions.MEDIUM_MARGIN);
            }
            else
            {
                // With the keyboard hidden, the submit button goes back under the padding element
                // that precedes it in the chain. This matches the link made in CreateViewContent,
                // where the button's top is tied to submitBeforePaddingElement.
                set.Connect(submitButton, ConstraintSide.Top, submitBeforePaddingElement, ConstraintSide.Bottom);
            }
            // The cloned set has no effect on the layout until it is applied back to the
            // container.
            set.ApplyTo(container);
        }

        public void SetFacebookButtonText(string title)
        {
            facebookButton.Text = title;
        }

        protected override void CreateViewContent()
        {
            // One colors instance supplies the background, field styles and button styles used
            // throughout the build.
            ILoginColors colors = LoginColors.GetInstance();

            View.BackgroundColor = colors.Background;

            // True for one particular app brand. That brand shows button labels as stored, while
            // every other brand gets them through ToUpper, so a stored "Continue" is shown as
            // "CONTINUE".
            bool isButtonTextAllCap = AppType.Brand == Communication.Galaxie.AppBrand.Karafun;

            // MatchConstraint height lets the constraints below decide the scroll's height instead
            // of its content.
            VerticalScrollElement scroll = new VerticalScrollElement
            {
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchConstraint,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent
            };

            View.AddChild(scroll);

            // Exposed as AdjustElement; the scroll below is anchored to its bottom edge.
            AdjustElement = new UIElement
            {
                Height = 1,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent
            };
            View.AddChild(AdjustElement);

            // AdjustElement's top is tied to the View's top, the scroll's top to AdjustElement's
            // bottom, and the scroll's bottom to the View's bottom. For a View 800 high, the
            // scroll therefore fills the remaining 799.
            SCConstraintSet set = new SCConstraintSet();

            set.Clone(View);
            set.ConstrainHeight(scroll);
            set.Connect(scroll, ConstraintSide.Bottom, null, ConstraintSide.Bottom);
            set.Connect(scroll, ConstraintSide.Top, AdjustElement, ConstraintSide.Bottom);
            set.Connect(AdjustElement, ConstraintSide.Top, null, ConstraintSide.Top);

            set.ApplyTo(View);

            // The width is the screen's shorter side times the login percentage, truncated to int;
            // for example, 400 × 0.9 gives 360 whatever the device orientation.
            container = new ConstraintContainer(ContainerStyle.LoginMainContainer)
            {
                Width = (int) (DefaultStyles.ScreenShorterSide * Dimensions.LOGIN_WIDTH_PERCENTAGE),
                PaddingBottom = 0,
                PaddingTop = 10
            };
            scroll.AddChild(container);

            // Setup childs
            // Email edit text
            emailEditText = new EditTextElement(colors.EmailEditTextStyle)
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                KeyboardType = Cyrodor.UI.Core.API.Style.Interface.KeyboardType.Email,
                KeyboardAppearance = Cyrodor.UI.Core.API.Style.Interface.KeyboardAppearance.Dark,
                KeyboardReturnType = Cyrodor.UI.Core.API.Style.Interface.KeyboardReturnType.Next,
                Hint = Strings.EmailHint,
                Font = colors.EmailEditTextStyle.Font,
            };
            // Both fields share one handler, so the submit button's state is recomputed after an
            // edit to either of them.
            emailEditText.SetAfterTextChanged(OnEditTextChanged);
            container.AddChild(emailEditText);

            // Password edit text
            passwordEditText = new EditTextElement(colors.PasswordEditTextStyle)
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                KeyboardType = Cyrodor.UI.Core.API.Style.Interface.KeyboardType.PasswordAlphabetic,
                KeyboardAppearance = Cyrodor.UI.Core.API.Style.Interface.KeyboardAppearance.Dark,
                KeyboardReturnType = Cyrodor.UI.Core.API.Style.Interface.KeyboardReturnType.Next,
                Hint = Strings.LoginPasswordHint,
                Font = colors.EmailEditTextStyle.Font
            };
            passwordEditText.SetAfterTextChanged(OnEditTextChanged);
            // Pressing return in the password field raises the same SubmitLogin command as tapping
            // the submit button.
            passwordEditText.OnReturnAction = OnSubmitLogin;
            container.AddChild(passwordEditText);
            

            // Legal text element
            legalText = new TextElement
            {
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WrapContent,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                Text = Strings.CreateAccountLegalText,
                TextColor = colors.LegalTextColor,
                Lines = 1,
                AdjustFontSizeToWidth = true,
                Font = Fonts.LIGHT.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Center
            };
            container.AddChild(legalText);

            // Eula clickable text
            eulaButtonText = new TextElement
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WrapContent,
                TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Center,
                Lines = 1,
                Text = Strings.EndUserLicenseAgreement,
                Font = Fonts.SEMIBOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextColor = Colors.OrangeColor,
                PaddingTop = TEXT_BUTTON_PADDING,
                PaddingBottom = TEXT_BUTTON_PADDING
            };
            // Each link raises its own LoginAction; the view does not open anything itself.
            eulaButtonText.SetClickAction(() => Command(LoginAction.Eula));
            container.AddChild(eulaButtonText);

            // Privacy policy clickable text
            privacyPolicyButtonText = new TextElement
            {
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WrapContent,
                TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Center,
                Lines = 1,
                Text = Strings.PrivacyPolicyLabel,
                Font = Fonts.SEMIBOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextColor = Colors.OrangeColor,
                PaddingTop = TEXT_BUTTON_PADDING,
                PaddingBottom = TEXT_BUTTON_PADDING
            };
            privacyPolicyButtonText.SetClickAction(() => Command(LoginAction.PrivacyPolicy));
            container.AddChild(privacyPolicyButtonText);

            // Element before submit button
            submitBeforePaddingElement = new UIElement
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                Height = Values.MarginDimensions.MEDIUM_MARGIN
            };
            container.AddChild(submitBeforePaddingElement);

            // Submit Button
            submitButton = new ButtonElement(colors.CreateAccountButtonStyle)
            {
                Text = isButtonTextAllCap ? Resources.Strings.CreateAccountButtonText :
                    Resources.Strings.CreateAccountButtonText.ToUpper(),
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                Opacity = 0.5f,
                EnableClick = false
            };
            submitButton.SetClickAction(OnSubmitLogin);
            container.AddChild(submitButton);

            // Element after submit button
            submitAfterPaddingElement = new UIElement
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                Height = Values.MarginDimensions.SMALL_MARGIN
            };
            container.AddChild(submitAfterPaddingElement);

            // Forgot password button
            forgotPasswordButton = new ButtonElement(colors.ForgotPasswordButtonStyle)
            {
                Text = Strings.LoginForgotPwdButtonLabel,
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE
            };
            // Visible only in Login mode; AdjustViewToViewMode and SetBottomElementsVisibility
            // control it.
            forgotPasswordButton.SetClickAction(() => Command(LoginAction.ForgotPassword));
            container.AddChild(forgotPasswordButton);

            // Or text
            orText = new TextElement
            {
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WrapContent,
                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent,
                Text = Strings.OrText,
                TextColor = colors.OrText,
                Font = Fonts.NORMAL.WithSize(FontDimensions.XLARGE_FONT_SIZE)
            };
            container.AddChild(orText);

            // Facebook button
            facebookButton = new FacebookButtonElement
            {
                Height = Dimensions.EXTERNAL_LOGIN_BUTTON_HEIGHT,
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                TextColor = colors.FacebookText
            };
            facebookButton.SetClickAction(() => Command(LoginAction.Facebook));
            container.AddChild(facebookButton);

            // The theme is a static setting assigned before construction, so the button created
            // next uses White for the all-caps brand test result and Black otherwise.
            if (CanSignInWithApple)
            {
                AppleSignInElement.AppleButtonTheme = isButtonTextAllCap ? AppleButtonTheme.White : AppleButtonTheme.Black;
                appleButton = new AppleSignInElement
                {
                    Height = Dimensions.EXTERNAL_LOGIN_BUTTON_HEIGHT,
                    WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                    CornerRadius = GenericButtonStyle.GetInstance().CornerRadius
                };
                appleButton.SetClickAction(() => Command(LoginAction.Apple));
                container.AddChild(appleButton);
            }

            // Switch view mode button
            switchViewModeButton = new ButtonElement(colors.AlreadyAMemberButtonStyle)
            {
                Text = Strings.CreateAccountAlreadyAMemberButtonText,
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE
            };
            switchViewModeButton.SetClickAction(() => Command(LoginAction.SwitchViewMode));
            container.AddChild(switchViewModeButton);

            // Guidelines
            float middle = CanSignInWithApple ? 0.6f : 0.65f;
            topGuideline = new GuidelineElement
            {
                Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal,
                PercentMargin = middle - 0.07f
            };
            container.AddChild(topGuideline);

            GuidelineElement bottomGuideline = new GuidelineElement
            {
                Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal,
                PercentMargin = middle + 0.07f
            };
            container.AddChild(bottomGuideline);

            // Constraints between element
            set = new SCConstraintSet();
            set.Clone(container);

            set.CenterHorizontally(emailEditText);
            set.CenterHorizontally(passwordEditText);
            set.CenterHorizontally(submitButton);
            set.CenterHorizontally(submitAfterPaddingElement);
            set.CenterHorizontally(forgotPasswordButton);
            set.CenterHorizontally(facebookButton);
            set.CenterHorizontally(switchViewModeButton);
            set.CenterHorizontally(legalText);
            set.CenterHorizontally(privacyPolicyButtonText);
            set.CenterHorizontally(eulaButtonText);

            set.ConstrainHeight(orText);

            // The width caps are applied only together with the Apple button; without it, the
            // elements keep their percentage widths.
            if (CanSignInWithApple)
            {
                set.ConstrainMaxWidth(emailEditText, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                set.ConstrainMaxWidth(passwordEditText, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                set.ConstrainMaxWidth(submitButton, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                set.ConstrainMaxWidth(forgotPasswordButton, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                set.ConstrainMaxWidth(facebookButton, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                set.ConstrainMaxWidth(appleButton, MAX_APPLE_LOGIN_BUTTON_WIDTH);
                set.ConstrainMaxWidth(switchViewModeButton, MAX_APPLE_LOGIN_BUTTON_WIDTH);
            }

            // The upper chain runs email, password, legal text, EULA, privacy, spacer, submit,
            // spacer and forgot password down to the top guideline. Removing a link leaves the
            // elements below it without a vertical anchor.
            set.Connect(emailEditText, ConstraintSide.Bottom, passwordEditText, ConstraintSide.Top,
                Values.MarginDimensions.MEDIUM_MARGIN);
            set.Connect(passwordEditText, ConstraintSide.Bottom, legalText, ConstraintSide.Top,
                Values.MarginDimensions.SMALL_MARGIN);
            set.Connect(legalText, ConstraintSide.Bottom, eulaButtonText, ConstraintSide.Top);
            set.Connect(eulaButtonText, ConstraintSide.Bottom, privacyPolicyButtonText, ConstraintSide.Top);
            set.Connect(privacyPolicyButtonText, ConstraintSide.Bottom, submitBeforePaddingElement, ConstraintSide.Top);
            set.Connect(submitBeforePaddingElement, ConstraintSide.Bottom, submitButton, ConstraintSide.Top);
            set.Connect(submitButton, ConstraintSide.Bottom, submitAfterPaddingElement, ConstraintSide.Top);
            set.Connect(submitAfterPaddingElement, ConstraintSide.Bottom, forgotPasswordButton, ConstraintSide.Top);
            set.Connect(forgotPasswordButton, ConstraintSide.Bottom, topGuideline, ConstraintSide.Top);
            // Connect or text to top guideline
            set.Connect(orText, ConstraintSide.Top, topGuideline, ConstraintSide.Bottom, 4);
            set.Connect(orText, ConstraintSide.Bottom, bottomGuideline, ConstraintSide.Top, 4);

            // Everything from the Facebook button down is anchored from the lower guideline rather
            // than chained to the fields above.
            set.Connect(facebookButton, ConstraintSide.Top, bottomGuideline, ConstraintSide.Bottom);

            // With the Apple button, the switch button hangs from it; without it, from the
            // Facebook button, so the switch button always follows the last external sign-in
            // button.
            if (CanSignInWithApple)
            {
                set.CenterHorizontally(appleButton);
                // Correctly position the element
                set.Connect(appleButton, ConstraintSide.Top, facebookButton, ConstraintSide.Bottom, Values.MarginDimensions.SMALL_MARGIN);
                set.Connect(switchViewModeButton, ConstraintSide.Top, appleButton, ConstraintSide.Bottom, Values.MarginDimensions.MEDIUM_MARGIN);
            }
            else
            {
                set.Connect(switchViewModeButton, ConstraintSide.Top, facebookButton, ConstraintSide.Bottom, Values.MarginDimensions.MEDIUM_MARGIN);
            }
            set.ApplyTo(container);
        }

        /// <summary>
        /// Switches between create-account and login layouts by changing visibility and labels. On
        /// Android it also sets heights: zero for the parts a mode hides, and WrapContent or the
        /// style height for the parts it shows.
        /// </summary>
        private void AdjustViewToViewMode()
        {
            bool isButtonTextAllCap = AppType.Brand == Communication.Galaxie.AppBrand.Karafun;

            ILoginColors colors = LoginColors.GetInstance();

            bool isAndroid = DeviceUtils.Platform == Platform.Android;

            switch (viewMode)
            {
                case LoginViewMode.CreateAccount:
                    legalText.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;
                    eulaButtonText.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;
                    privacyPolicyButtonText.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;
                    submitAfterPaddingElement.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Invisible;
                    forgotPasswordButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Invisible;
                    if (isAndroid)
                    {
                        // Restoring WrapContent undoes the zero heights set in Login mode, so the
                        // legal texts take their natural size again.
                        legalText.HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WrapContent;
                        eulaButtonText.HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WrapContent;
                        privacyPolicyButtonText.HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.WrapContent;
                        // These two stay Invisible in this mode; on Android their zero height also
                        // removes their space from the chain.
                        submitAfterPaddingElement.Height = 0;
                        forgotPasswordButton.Height = 0;
                    }
                    submitButton.Text = isButtonTextAllCap ? Resources.Strings.CreateAccountButtonText :
                        Resources.Strings.CreateAccountButtonText.ToUpper();
                    switchViewModeButton.Text = Strings.CreateAccountAlreadyAMemberButtonText;
                    break;
                case LoginViewMode.Login:
                    legalText.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Invisible;
                    eulaButtonText.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Invisible;
                    privacyPolicyButtonText.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Invisible;
                    submitAfterPaddingElement.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;
                    forgotPasswordButton.Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;
                    if (isAndroid)
                    {
                        legalText.Height = 0;
                        eulaButtonText.Height = 0;
                        privacyPolicyButtonText.Height = 0;
                        submitAfterPaddingElement.Height = Values.MarginDimensions.SMALL_MARGIN;
                        // The forgot-password button gets back the height from its style after
                        // create-account mode set it to zero.
                        forgotPasswordButton.Height = colors.ForgotPasswordButtonStyle.Height;
                    }
                    // The submit label changes from create-account wording to Continue, with the
                    // same all-caps brand rule as at build time.
                    submitButton.Text = isButtonTextAllCap ? Resources.Strings.Continue :
                        Resources.Strings.Continue.ToUpper();
                    switchViewModeButton.Text = Strings.AccountLogonNotAMemberYetButtonText;
                    break;
            }
        }

        /// <summary>
        /// The argument is not used; both fields are read directly. For example, email "a@b" with
        /// an empty password gives 0.5 opacity and no click.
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
                submitButton.Opacity = 1;
                submitButton.EnableClick = true;
            }
        }

        /// <summary>
        /// Shared by the submit button's click and the password field's return key.
        /// </summary>
        private void OnSubmitLogin()
        {
            Command(LoginAction.SubmitLogin);
        }

        /// <summary>
        /// Starting with an empty handler lets Command be invoked with no subscribers without
        /// throwing a null reference.
        /// </summary>
        public event Action<LoginAction> Command = a => { };
    }
}
