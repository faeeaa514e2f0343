/*
 * Builds the sign-in screen from a brand-selected colour object and lays it out with constraint
 * sets. CreateUIElements puts a scroll area in a full-screen container and places the form in an
 * inner constraint container: email, password, continue and forgot-password above a horizontal
 * guideline band that holds the "or" text, with Facebook, the optional Apple button and
 * not-a-member below it. SetBottomElementsVisibility later edits that inner container, hiding
 * everything below the band while the keyboard is shown. CanSignInWithApple must be set before
 * CreateUIElements runs and left unchanged, since both methods branch on it.
 */
namespace SyviRen.UI.Core.API.View.Login {
	using Cyrodor.UI.Core.API.View;
	using SyviRen.UI.Core.API.Controller.Login;
	using SyviRen.UI.Core.API.Values.ColorGetters.Login;
	using SyviRen.UI.Core.API.Values;
	using SyviRen.UI.Core.API.Facebook;
	using SyviRen.Communication.API;
	using SyviRen.UI.Core.Resources;
	using Cyrodor.UI.Core.API.UIElement;
	using Cyrodor.UI.Core.API.UIElement.Container;
	using Cyrodor.UI.Core.API.Property.Interface;
	using SyviRen.UI.Core.API.Graphic;

	/// <summary>
	/// Log in view.
	/// </summary>
	public class LogOnView: BaseView, ILogOnView {
		/// <summary>
		/// Lower edge of the "or" band; the Facebook button's top is tied to it.
		/// </summary>
		IGuidelineElement bottomGuideline;

		/// <summary>
		/// Inner constraint container that holds every form element; SetBottomElementsVisibility
		/// clones and rewrites its constraints.
		/// </summary>
		ConstraintContainer container;

		ConstraintContainer mainContainer;

		ITextElement orText;

		/// <summary>
		/// Hosts the inner container; its bottom edge is tied to AdjustElement's top rather than to
		/// the outer container.
		/// </summary>
		VerticalScrollElement scrollableContainer;

		/// <summary>
		/// Upper edge of the "or" band; while the keyboard is hidden, forgot-password's bottom is
		/// tied here, and that link fixes where the whole top group sits.
		/// </summary>
		IGuidelineElement topGuideline;

		/// <summary>
		/// Gets the adjust element.
		/// </summary>
		/// <value>The adjust element.</value>
		public IUIElement AdjustElement { get; private set; }

		/// <summary>
		/// Null unless CanSignInWithApple was true when CreateUIElements ran; every use checks that
		/// flag first.
		/// </summary>
		public IAppleSignInElement AppleButton { get; private set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="T:SyviRen.UI.Core.API.View.Login.LogOnView"/> can sign in with apple.
		/// </summary>
		/// <value><c>true</c> if can sign in with apple; otherwise, <c>false</c>.</value>
		public bool CanSignInWithApple { get; set; }

		/// <summary>
		/// Gets the email edit text element.
		/// </summary>
		/// <value>The email edit text element.</value>
		public IEditTextElement EmailEditText { get; private set; }

		/// <summary>
		/// Gets the facebook button.
		/// </summary>
		/// <value>The facebook button.</value>
		public IImageTextButtonElement FacebookButton { get; private set; }

		/// <summary>
		/// Gets the forget password button.
		/// </summary>
		/// <value>The forget password button.</value>
		public IButtonElement ForgotPasswordButton { get; private set; }

		/// <summary>
		/// Gets the log on button.
		/// </summary>
		/// <value>The log on button.</value>
		public IButtonElement LogOnButton { get; private set; }

		/// <summary>
		/// Gets the not yet a member button.
		/// </summary>
		/// <value>The not yet a member button.</value>
		public IButtonElement NotYetAMemberButton { get; private set; }

		/// <summary>
		/// Gets the password edit text element.
		/// </summary>
		/// <value>The password edit text element.</value>
		public IEditTextElement PasswordEditText { get; private set; }

		/// <summary>
		/// Sets the bottom elements visibility.
		/// </summary>
		/// <param name="isKeyboardVisible">If set to <c>true</c> is keyboard visible.</param>
		public void SetBottomElementsVisibility(bool isKeyboardVisible) {
			// Starts from a copy of the inner container's current constraints, so only
			// forgot-password's bottom link changes and the rest of the layout is kept.
			SCConstraintSet constraintSet = new SCConstraintSet();
			constraintSet.Clone(this.container);

			// The old bottom link is cleared first because each branch below gives forgot-password
			// a different bottom target.
			constraintSet.Clear(this.ForgotPasswordButton, ConstraintSide.Bottom);

			if (isKeyboardVisible) {
				this.orText.Visibility = Visibility.GONE;
				this.FacebookButton.Visibility = Visibility.GONE;

				if (this.CanSignInWithApple)
					this.AppleButton.Visibility = Visibility.GONE;

				this.NotYetAMemberButton.Visibility = Visibility.GONE;
				// With the lower elements gone, forgot-password's bottom is connected with no
				// target element and a medium margin, and the email, password and continue chain
				// above it moves with it.
				constraintSet.Connect(this.ForgotPasswordButton, ConstraintSide.Bottom, null, ConstraintSide.Bottom, MarginDimensions.MEDIUM_MARGIN);
			} else {
				this.orText.Visibility = Visibility.VISIBLE;
				this.FacebookButton.Visibility = Visibility.VISIBLE;

				if (this.CanSignInWithApple)
					this.AppleButton.Visibility = Visibility.VISIBLE;
				
				this.NotYetAMemberButton.Visibility = Visibility.VISIBLE;
				// Restores the same link that CreateUIElements makes, hanging the top group from
				// the top guideline again.
				constraintSet.Connect(this.ForgotPasswordButton, ConstraintSide.Bottom, this.topGuideline, ConstraintSide.Top, 0);
			}

			constraintSet.ApplyTo(this.container);
		}

		/// <summary>
		/// Creates the ui elements.
		/// </summary>
		protected override void CreateUIElements() {
			// Colours come from a shared instance picked by brand, so SELLEZO and other brands differ
			// only in the values it returns.
			ILogOnColors colors = LogOnColors.GetInstance();
			this.View.BackgroundColor = colors.Background;

			// SELLEZO keeps the Continue text in its own case and gets the black Apple theme; other
			// brands get upper case and the white theme.
			bool isSELLEZO = AppType.Brand == AppBrand.SELLEZO;

			this.mainContainer = new ConstraintContainer {
				HeightMode = SizeMode.MATCH_PARENT,
				WidthMode = SizeMode.MATCH_PARENT
			};
			this.View.AddChild(this.mainContainer);

			this.scrollableContainer = new VerticalScrollElement {
				HeightMode = SizeMode.TEXT_SCROLLABLE,
				WidthMode = SizeMode.MATCH_PARENT
			};
			this.mainContainer.AddChild(this.scrollableContainer);

			// A one-unit-high, full-width element at the bottom of the outer container; the scroll
			// area ends at its top, so its height and position set how much room the scroll area
			// gets.
			this.AdjustElement = new UIElement.UIElement{
				Height = 1,
				WidthMode = SizeMode.MATCH_PARENT
			};
			this.mainContainer.AddChild(this.AdjustElement);

			SCConstraintSet constraintSet = new SCConstraintSet();
			constraintSet.Clone(this.mainContainer);
			constraintSet.ConstrainHeight(this.scrollableContainer, -1);
			// The scroll area runs from the top side (no target element) down to AdjustElement's
			// top, and AdjustElement's bottom is tied to the bottom side, also with no target.
			constraintSet.Connect(this.scrollableContainer, ConstraintSide.Top, null, ConstraintSide.Top, 0);
			constraintSet.Connect(this.scrollableContainer, ConstraintSide.Bottom, this.AdjustElement, ConstraintSide.Top, 0);
			constraintSet.Connect(this.AdjustElement, ConstraintSide.Bottom, null, ConstraintSide.Bottom, 0);
			constraintSet.ApplyTo (this.mainContainer);

			// The width is the shorter screen side times LOGIN_WIDTH_PERCENTAGE, truncated by the
			// cast: a side of 375 and a percentage of 0.85 would give 318.75, stored as 318.
			this.container = new ConstraintContainer(ContainerStyle.LoginMainContainer) {
				Width = (int)(DefaultStyles.ScreenShorterSide * Dimensions.LOGIN_WIDTH_PERCENTAGE),
				PaddingBottom = 0,
			};
			this.scrollableContainer.AddChild(this.container);

			// Both edit texts take their style and font from the brand's colour object; the email
			// field's Next return key and the password field's Done key follow the order of the
			// fields.
			this.EmailEditText = new EditTextElement(colors.EmailEditTextStyle) {
				WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
				KeyboardType = Style.Interface.KeyboardType.EMAIL,
				KeyboardAppearance = Style.Interface.KeyboardAppearance.DARK,
				KeyboardReturnType = Style.Interface.KeyboardReturnType.NEXT,
				Hint = (Strings.EmailHint),
				ElementId = "email_text",
				Font = colors.EmailEditTextStyle.Font
			};
			this.container.AddChild(this.EmailEditText);

			this.PasswordEditText = new EditTextElement(colors.PasswordEditTextStyle) {
				WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
				KeyboardType = Style.Interface.KeyboardType.PLAIN_TEXT,
				KeyboardAppearance = Style.Interface.KeyboardAppearance.DARK,
				KeyboardReturnType = Style.Interface.KeyboardReturnType.DONE,
				Hint = (Strings.LoginPasswordHint),
				ElementId = "password_text",
				Font = colors.PasswordEditTextStyle.Font
			};
			this.container.AddChild(this.PasswordEditText);

			// The upper-case form comes from string.ToUpper, which uses the current culture.
			this.LogOnButton = new ButtonElement(colors.LogOnButtonStyle) {
				Text = isSELLEZO ? Strings.Continue : Strings.Continue.ToUpper(),
				WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
				ElementId = "logon_button",
			};
			this.container.AddChild(this.LogOnButton);

			this.ForgotPasswordButton = new ButtonElement(colors.ForgotPasswordButtonStyle) {
				Text = (Strings.LoginForgotPwdButtonLabel),
				WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
				ElementId = "forgot_password_button",
			};
			this.container.AddChild(this.ForgotPasswordButton);

			this.orText = new TextElement {
				HeightMode = SizeMode.WRAP_CONTENT,
				WidthMode = SizeMode.MATCH_PARENT,
				Text = "or",
				TextColor = colors.OrText,
				Font = Fonts.NORMAL.WithSize(FontDimensions.XLARGE_FONT_SIZE),
			};
			this.container.AddChild(this.orText);

			this.FacebookButton = new FacebookButtonElement {
				Height = Dimensions.EXTERNAL_LOGIN_BUTTON_HEIGHT,
				WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
				HorizontalLayoutGravity = LayoutGravity.CENTER,
				ElementId = "facebook_button",
				TextColor = colors.FacebookText
			};
			this.container.AddChild(this.FacebookButton);

			// The Apple button is built only if the flag is already true at this point; setting
			// the flag afterwards creates nothing.
			if (this.CanSignInWithApple) {
				// AppleButtonTheme is static on AppleSignInElement, so it is assigned before the
				// instance is created and applies to the type, not only to this button.
				AppleSignInElement.AppleButtonTheme = isSELLEZO ? AppleButtonTheme.WITH_BLACK : AppleButtonTheme.WITH_WHITE;
				this.AppleButton = new AppleSignInElement {
					Height = Dimensions.EXTERNAL_LOGIN_BUTTON_HEIGHT,
					WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
					HorizontalLayoutGravity = LayoutGravity.CENTER,
					ElementId = "apple_button",
					CornerRadius = SyviRen.UI.Core.API.Values.StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius
				};
				this.container.AddChild(this.AppleButton);
			}

			this.NotYetAMemberButton = new ButtonElement(colors.NotYetAMemberButtonStyle) {
				Text = (Strings.AccountLogonNotAMemberYetButtonText),
				WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
				ElementId = "not_yet_member_button",
			};
			this.container.AddChild(this.NotYetAMemberButton);

			// Moves the "or" band up when the Apple button adds a row below it. The band is
			// centerPosition ± 0.07: with Apple, 0.55 puts the guidelines at 0.48 and 0.62;
			// without it, 0.6 puts them at 0.53 and 0.67.
			float centerPosition = this.CanSignInWithApple ? 0.55f : 0.6f;

			this.topGuideline = new GuidelineElement {
				Orientation = Orientation.HORIZONTAL,
				PercentMargin = (centerPosition - 0.07f)
			};
			this.container.AddChild(this.topGuideline);

			this.bottomGuideline = new GuidelineElement {
				Orientation = Orientation.HORIZONTAL,
				PercentMargin = centerPosition + 0.07f
			};
			this.container.AddChild(this.bottomGuideline);

			// A new set cloned from the inner container, because the earlier set was built for the
			// outer one.
			constraintSet = new SCConstraintSet();
			constraintSet.Clone(this.container);

			// These are centred with no target element; orText spans the full width instead, and
			// the Apple button is centred only inside the branch below.
			constraintSet.CenterHorizontally(this.EmailEditText, null);
			constraintSet.CenterHorizontally(this.PasswordEditText, null);
			constraintSet.CenterHorizontally(this.LogOnButton, null);
			constraintSet.CenterHorizontally(this.ForgotPasswordButton, null);
			constraintSet.CenterHorizontally(this.FacebookButton, null);
			constraintSet.CenterHorizontally(this.NotYetAMemberButton, null);
			constraintSet.ConstrainHeight(this.orText, -1);

			//Constrain top Group
			constraintSet.Connect(this.EmailEditText, ConstraintSide.Bottom, this.PasswordEditText, ConstraintSide.Top, MarginDimensions.SMALL_MARGIN);
			// Each element's bottom is tied to the next one's top, and only forgot-password is
			// anchored to the guideline, so the positions of email, password and continue all
			// follow from that one link.
			constraintSet.Connect(this.PasswordEditText, ConstraintSide.Bottom, this.LogOnButton, ConstraintSide.Top, MarginDimensions.MEDIUM_MARGIN);
			constraintSet.Connect(this.LogOnButton, ConstraintSide.Bottom, this.ForgotPasswordButton, ConstraintSide.Top, MarginDimensions.SMALL_MARGIN);

			constraintSet.Connect(this.ForgotPasswordButton, ConstraintSide.Bottom, this.topGuideline, ConstraintSide.Top, 0);
			// The "or" text sits between the two guidelines with a margin of 4 on each side.
			constraintSet.Connect(this.orText, ConstraintSide.Top, this.topGuideline, ConstraintSide.Bottom, 4);
			constraintSet.Connect(this.orText, ConstraintSide.Bottom, this.bottomGuideline, ConstraintSide.Top, 4);
			constraintSet.Connect(this.FacebookButton, ConstraintSide.Top, this.bottomGuideline, ConstraintSide.Bottom, 0);

			// Not-a-member's top link switches between the Apple and Facebook buttons, keeping the
			// medium gap below whichever comes last.
			if (this.CanSignInWithApple) {
				constraintSet.CenterHorizontally(this.AppleButton, null);
				constraintSet.Connect(this.AppleButton, ConstraintSide.Top, this.FacebookButton, ConstraintSide.Bottom, MarginDimensions.SMALL_MARGIN);
				constraintSet.Connect(this.NotYetAMemberButton, ConstraintSide.Top, this.AppleButton, ConstraintSide.Bottom, MarginDimensions.MEDIUM_MARGIN);
			} else {
				constraintSet.Connect(this.NotYetAMemberButton, ConstraintSide.Top, this.FacebookButton, ConstraintSide.Bottom, MarginDimensions.MEDIUM_MARGIN);
			}

			constraintSet.ApplyTo (this.container);
		}
	}
}
