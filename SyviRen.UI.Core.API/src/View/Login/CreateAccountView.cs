/*
 * Builds the sign-up screen and moves its lower buttons in and out of view when the keyboard opens
 * or closes. CreateUIElements places a full-screen constraint container holding a vertical scroll
 * area above a thin AdjustElement, and inside the scroll area a fixed-width container stacks the
 * email and password fields, legal texts and create button above two horizontal guidelines, with
 * the "or" text, Facebook, optional Apple and already-a-member buttons below them.
 * SetBottomElementsVisibility reuses the fields saved during creation, so it works only after
 * CreateUIElements has run. CanSignInWithApple is read at creation time and decides whether the
 * Apple button exists at all.
 */
using SyviRen.Communication.API;
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.Facebook;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Login;
using SyviRen.UI.Core.API.Values.StyleGetters.Component;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.View.Login
{
    public class CreateAccountView : BaseView, ICreateAccountView
    {
        /// <summary>
        /// Read once in CreateUIElements, so it has to be set before the elements are built; only
        /// when it is true then is AppleButton created, and otherwise AppleButton stays null and
        /// every later use of it is guarded by this same flag.
        /// </summary>
        public bool CanSignInWithApple { get; set; }
        /// <summary>
        /// One unit tall and pinned to the bottom of the main container; the scroll area's bottom
        /// is tied to its top, so any height given to it later takes that much space away from the
        /// scroll area.
        /// </summary>
        public IUIElement AdjustElement { get; private set; }
        public IButtonElement AlreadyAMemberButton { get; private set; }
        public IAppleSignInElement AppleButton { get; private set; }
        public IButtonElement CreateAccountButton { get; private set; }
        public IEditTextElement EmailEditText { get; private set; }
        public ITextElement EULAButtonText { get; private set; }
        public IImageTextButtonElement FacebookButton { get; private set; }
        public IEditTextElement PasswordEditText { get; private set; }
        public ITextElement PrivacyPolicyButtonText { get; private set; }
        /// <summary>
        /// Added above and below each of the two legal link texts, which have no margin between
        /// them, so this padding is their only spacing.
        /// </summary>
        private const int TEXT_BUTTON_PADDING = 5;
        /// <summary>
        /// The two guidelines sit at fixed fractions of the container's height; the upper stack
        /// ends on topGuideline and the lower buttons start at bottomGuideline, with orText held
        /// between them.
        /// </summary>
        private IGuidelineElement bottomGuideline;
        private ConstraintContainer container;
        private ITextElement legalText;
        private ConstraintContainer mainContainer;
        private ITextElement orText;
        private VerticalScrollElement scrollableContainer;
        private IGuidelineElement topGuideline;

        /// <summary>
        /// Hides or shows everything below the guidelines and re-anchors CreateAccountButton: with
        /// the keyboard up its bottom goes to the container's bottom with a medium margin,
        /// otherwise back onto topGuideline as first laid out. The constraint set is cloned from
        /// the container, edited and applied back, so all other links stay as they were.
        /// </summary>
        public void SetBottomElementsVisibility(bool isKeyboardVisible)
        {
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(container);
            // The button's old bottom link is removed first so that only one bottom link is left
            // after the Connect below.
            constraintSet.Clear(CreateAccountButton, ConstraintSide.Bottom);
            if (isKeyboardVisible)
            {
                orText.Visibility = Visibility.Invisible;
                FacebookButton.Visibility = Visibility.Invisible;
                if (CanSignInWithApple)
                {
                    AppleButton.Visibility = Visibility.Invisible;
                }
                AlreadyAMemberButton.Visibility = Visibility.Invisible;
                // The null target is used the same way the main layout uses it for the container's
                // own edges, so here the button's bottom goes to the container's bottom.
                constraintSet.Connect(CreateAccountButton, ConstraintSide.Bottom, null, ConstraintSide.Bottom,
                    MarginDimensions.MEDIUM_MARGIN);
            }
            else
            {
                orText.Visibility = Visibility.Visible;
                FacebookButton.Visibility = Visibility.Visible;
                if (CanSignInWithApple)
                {
                    AppleButton.Visibility = Visibility.Visible;
                }
                AlreadyAMemberButton.Visibility = Visibility.Visible;
                // Same link and zero margin as CreateUIElements makes, so closing the keyboard
                // returns the upper stack to its first layout.
                constraintSet.Connect(CreateAccountButton, ConstraintSide.Bottom, topGuideline, ConstraintSide.Top, 0);
            }
            constraintSet.ApplyTo(container);
        }

        /// <summary>
        /// Builds the elements from the outer layout inward, adding each element to its parent
        /// before a constraint set names it, and applies each container's constraints only after
        /// all of that container's children are added.
        /// </summary>
        protected override void CreateUIElements()
        {
            var colors = CreateAccountColors.GetInstance();
            View.BackgroundColor = colors.Background;
            // The Talvirio brand gets a white Apple button and mixed-case button text. Other brands
            // get black and upper case.
            var isTalvirioBrand = AppType.Brand == AppBrand.TalvirioStudios;
            mainContainer = new ConstraintContainer
            {
                HeightMode = SizeMode.Parent,
                WidthMode = SizeMode.Parent
            };
            View.AddChild(mainContainer);
            scrollableContainer = new VerticalScrollElement
            {
                HeightMode = SizeMode.Constraint,
                WidthMode = SizeMode.Parent
            };
            mainContainer.AddChild(scrollableContainer);
            AdjustElement = new UIElement
            {
                Height = 1,
                WidthMode = SizeMode.Parent
            };
            mainContainer.AddChild(AdjustElement);
            // Stretches the scroll area from the top edge down to AdjustElement, which is held at
            // the bottom edge.
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(mainContainer);
            constraintSet.ConstrainHeight(scrollableContainer, -1);
            constraintSet.Connect(scrollableContainer, ConstraintSide.Top, null, ConstraintSide.Top, 0);
            constraintSet.Connect(scrollableContainer, ConstraintSide.Bottom, AdjustElement, ConstraintSide.Top, 0);
            constraintSet.Connect(AdjustElement, ConstraintSide.Bottom, null, ConstraintSide.Bottom, 0);
            constraintSet.ApplyTo(mainContainer);
            // The width is truncated to an int, so for example a shorter screen side of 375 with a
            // percentage of 0.85 would give 318.75 and end up as 318.
            container = new ConstraintContainer(ContainerStyle.LoginMainContainer)
            {
                Width = (int) (DefaultStyles.ScreenShorterSide*Dimensions.LOGIN_WIDTH_PERCENTAGE),
                PaddingBottom = 0,
                PaddingTop = 10
            };
            scrollableContainer.AddChild(container);
            EmailEditText = new EditTextElement(colors.EmailEditTextStyle)
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                KeyboardType = KeyboardType.Email,
                KeyboardAppearance = KeyboardAppearance.Dark,
                KeyboardReturnType = KeyboardReturnType.Next,
                Hint = Strings.EmailHint,
                ElementId = "email_text",
                Font = colors.EmailEditTextStyle.Font
            };
            container.AddChild(EmailEditText);
            PasswordEditText = new EditTextElement(colors.PasswordEditTextStyle)
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                KeyboardType = KeyboardType.NumbersAndPunctuation,
                KeyboardAppearance = KeyboardAppearance.Dark,
                KeyboardReturnType = KeyboardReturnType.Next,
                Hint = Strings.LoginPasswordHint,
                ElementId = "password_text",
                Font = colors.EmailEditTextStyle.Font
            };
            container.AddChild(PasswordEditText);
            legalText = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.Parent,
                Text = Strings.CreateAccountLegalText,
                TextColor = colors.LegalTextColor,
                Lines = 1,
                AdjustFontSizeToWidth = true,
                Font = Fonts.LIGHT.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextAlignment = TextAlignment.Center
            };
            container.AddChild(legalText);
            EULAButtonText = new TextElement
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
            container.AddChild(EULAButtonText);
            PrivacyPolicyButtonText = new TextElement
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
            container.AddChild(PrivacyPolicyButtonText);
            // One brand keeps the button text in the case stored in the resource string; every
            // other brand gets it in upper case.
            CreateAccountButton = new ButtonElement(colors.CreateAccountButtonStyle)
            {
                Text = isTalvirioBrand ? Strings.CreateAccountButtonText : Strings.CreateAccountButtonText.ToUpper(),
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                ElementId = "continue_button"
            };
            container.AddChild(CreateAccountButton);
            orText = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.Parent,
                Text = Strings.OrText,
                TextColor = colors.OrText,
                Font = Fonts.NORMAL.WithSize(FontDimensions.XLARGE_FONT_SIZE)
            };
            container.AddChild(orText);
            FacebookButton = new FacebookButtonElement
            {
                Height = Dimensions.EXTERNAL_LOGIN_BUTTON_HEIGHT,
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                ElementId = "facebook_button",
                TextColor = colors.FacebookText
            };
            container.AddChild(FacebookButton);
            // The Apple button is added only when the flag is true, so the constraint code further
            // down has to check the same flag before it names AppleButton.
            if (CanSignInWithApple)
            {
                // The theme is set on the type, not on the instance, and is assigned before the
                // element is created.
                AppleSignInElement.AppleButtonTheme = isTalvirioBrand
                    ? AppleButtonTheme.White
                    : AppleButtonTheme.Black;
                AppleButton = new AppleSignInElement
                {
                    Height = Dimensions.EXTERNAL_LOGIN_BUTTON_HEIGHT,
                    WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                    ElementId = "apple_button",
                    CornerRadius = GenericButtonStyle.GetInstance().CornerRadius
                };
                container.AddChild(AppleButton);
            }
            AlreadyAMemberButton = new ButtonElement(colors.AlreadyAMemberButtonStyle)
            {
                Text = Strings.CreateAccountAlreadyAMemberButtonText,
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                ElementId = "already_member_button"
            };
            container.AddChild(AlreadyAMemberButton);
            // With Apple sign-in the lower group has one more button, so the guidelines start
            // higher: 0.6 puts topGuideline at 0.53 and bottomGuideline at 0.67, while 0.65 puts
            // them at 0.58 and 0.72.
            var topGuidelinePercentMargin = CanSignInWithApple ? .6f : .65f;
            topGuideline = new GuidelineElement
            {
                Orientation = Orientation.Horizontal,
                PercentMargin = topGuidelinePercentMargin - .07f
            };
            container.AddChild(topGuideline);
            bottomGuideline = new GuidelineElement
            {
                Orientation = Orientation.Horizontal,
                PercentMargin = topGuidelinePercentMargin + .07f
            };
            container.AddChild(bottomGuideline);
            // A new set for the inner container; its upper stack is linked bottom to top from
            // EmailEditText down to topGuideline, and this set gives EmailEditText no top link, so
            // the whole upper group hangs from that guideline.
            constraintSet = new SCConstraintSet();
            constraintSet.Clone(container);
            constraintSet.CenterHorizontally(EmailEditText, null);
            constraintSet.CenterHorizontally(PasswordEditText, null);
            constraintSet.CenterHorizontally(CreateAccountButton, null);
            constraintSet.CenterHorizontally(FacebookButton, null);
            constraintSet.CenterHorizontally(AlreadyAMemberButton, null);
            constraintSet.CenterHorizontally(legalText, null);
            constraintSet.CenterHorizontally(PrivacyPolicyButtonText, null);
            constraintSet.CenterHorizontally(EULAButtonText, null);
            constraintSet.ConstrainHeight(orText, -1);
            // Spacing in the upper chain is medium between the two fields, small after the
            // password field and before the create button, and zero between the legal text and the
            // two link texts.
            constraintSet.Connect(EmailEditText, ConstraintSide.Bottom, PasswordEditText, ConstraintSide.Top,
                MarginDimensions.MEDIUM_MARGIN);
            constraintSet.Connect(PasswordEditText, ConstraintSide.Bottom, legalText, ConstraintSide.Top,
                MarginDimensions.SMALL_MARGIN);
            constraintSet.Connect(legalText, ConstraintSide.Bottom, EULAButtonText, ConstraintSide.Top, 0);
            constraintSet.Connect(EULAButtonText, ConstraintSide.Bottom, PrivacyPolicyButtonText,
                ConstraintSide.Top, 0);
            constraintSet.Connect(PrivacyPolicyButtonText, ConstraintSide.Bottom, CreateAccountButton,
                ConstraintSide.Top, MarginDimensions.SMALL_MARGIN);
            // SetBottomElementsVisibility clears and replaces exactly this link.
            constraintSet.Connect(CreateAccountButton, ConstraintSide.Bottom, topGuideline, ConstraintSide.Top, 0);
            // orText is linked to both guidelines with a margin of 4 on each side, so it is held
            // between them.
            constraintSet.Connect(orText, ConstraintSide.Top, topGuideline, ConstraintSide.Bottom,
                4);
            constraintSet.Connect(orText, ConstraintSide.Bottom, bottomGuideline, ConstraintSide.Top,
                4);
            constraintSet.Connect(FacebookButton, ConstraintSide.Top, bottomGuideline, ConstraintSide.Bottom, 0);

            // The lower group is linked top to bottom from bottomGuideline: Facebook, then Apple
            // with a small gap if it exists, then already-a-member with a medium gap below
            // whichever button comes last.
            if (CanSignInWithApple)
            {
                constraintSet.CenterHorizontally(AppleButton, null);
                constraintSet.Connect(AppleButton, ConstraintSide.Top, FacebookButton, ConstraintSide.Bottom,
                    MarginDimensions.SMALL_MARGIN);
                constraintSet.Connect(AlreadyAMemberButton, ConstraintSide.Top, AppleButton, ConstraintSide.Bottom,
                    MarginDimensions.MEDIUM_MARGIN);
            }
            else
            {
                constraintSet.Connect(AlreadyAMemberButton, ConstraintSide.Top, FacebookButton,
                    ConstraintSide.Bottom, MarginDimensions.MEDIUM_MARGIN);
            }

            constraintSet.ApplyTo(container);
        }
    }
}
