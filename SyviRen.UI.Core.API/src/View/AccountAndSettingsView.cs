/*
 * Builds an account screen: a block of account info rows (email, membership, valid-until date) on
 * a shared background, followed by tappable setting rows that each raise Command with a
 * SettingsAction. Every element the properties use is created in CreateViewContent, so the
 * properties only work once it has run. Text properties rebuild a row's attributed text only when
 * the value changes, drawing label and value in different styles. Visibility properties collapse a
 * row by making it invisible with zero height and bring it back to its normal size, so hidden rows
 * leave no gap in the vertical stack.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Color = Cyrodor.UI.Core.API.UIElement.Color;
using SyviRen.UI.Core.Resources;
using System;
using System.Globalization;

namespace SyviRen.UI.Core.API.View
{
	public class AccountAndSettingsView : LoadView, IAccountAndSettingsView
	{
		/// <summary>
		/// Starts with a no-op handler so the click actions can raise it without a null check when
		/// nothing is subscribed.
		/// </summary>
		public event Action<SettingsAction> Command = (a) => { };
		protected override ILoadingBehaviourStyle LoaderStyle { get; } = AccountAndSettingsColors.GetInstance().LoadingStyle;

		/// <summary>
		/// Tablets get larger text: 20 and 15 against 18 and 14 on phones; the settings size is
		/// only used when the brand is Galaxie.
		/// </summary>
		private static readonly int ACCOUNT_INFOS_FONT_SIZE = DeviceUtils.IsTablet ? 20 : 18;
		private static readonly int ACCOUNT_SETTINGS_FONT_SIZE = DeviceUtils.IsTablet ? 15 : 14;

		private const int ACCOUNT_INFOS_BOTTOM_PADDING = 40;
		private const int ACCOUNT_INFOS_IN_BETWEEN_PADDING = 20;
		private const int ACCOUNT_INFOS_LEFT_PADDING = 32;
		private const int ACCOUNT_INFOS_RIGHT_PADDING = 32;
		private const int ACCOUNT_INFOS_TOP_PADDING = 40;
		private const int ACCOUNT_SETTINGS_ELEMENTS_SPACING = 10;
		private const int ACCOUNT_SETTINGS_LEFT_MARGIN = 30;
		private const int ACCOUNT_SETTINGS_RIGHT_MARGIN = 25;
		/// <summary>
		/// Fixed height of every setting row; ChangeVisibility restores this same value when a
		/// hidden row is shown again.
		/// </summary>
		private const int SETTINGS_HEIGHT = 55;

		private IUIElementContainer checkForUpdatesElement;
		private IUIElementContainer communicationPreferencesElement;
		private string email;
		private ITextElement emailElement;
		private IUIElementContainer manageSubscriptionElement;
		private string membership;
		private ITextElement membershipElement;
		private IUIElementContainer productRegistrationElement;
		private IUIElementContainer restoreElement;
		private IUIElementContainer subscriptionElement;
		private DateTime validUntilDate;
		private ITextElement validUntilDateElement;

		public bool CanCommunicationPreferencesBeVisible
		{
			get => communicationPreferencesElement.Visibility == ElementVisibility.Visible;
			set => ChangeVisibility(communicationPreferencesElement, value);
		}

		public bool CanRestoreBeVisible
		{
			get => restoreElement.Visibility == ElementVisibility.Visible;
			set => ChangeVisibility(restoreElement, value);
		}

		public bool CheckForUpdatesVisible
		{
			get => checkForUpdatesElement.Visibility == ElementVisibility.Visible;
			set => ChangeVisibility(checkForUpdatesElement, value);
		}

		public string Email
		{
			get => email;
			set
			{
				// Equal values are ignored, so setting the same email twice does not rebuild the
				// text, and setting null while it is still unset never touches the row.
				if (value != email)
				{
					email = value;
					UpdateAccountInfoText(emailElement, string.Concat(Strings.EmailHint, ": "), email);
				}
			}
		}

		public bool ManageSubscriptionVisible
		{
			get => manageSubscriptionElement.Visibility == ElementVisibility.Visible;
			set => ChangeVisibility(manageSubscriptionElement, value);
		}

		public string Membership
		{
			get => membership;
			set
			{
				if (value != membership)
				{
					membership = value;
					UpdateAccountInfoText(membershipElement, string.Concat(Strings.Membership, ": "), membership);
				}
			}
		}

		public bool SubscriptionVisible
		{
			get => subscriptionElement.Visibility == ElementVisibility.Visible;
			set
			{
				// Restore follows subscription only while restore is currently shown: hiding
				// subscription also hides restore, and since CanRestoreBeVisible then reads false,
				// showing subscription again leaves restore hidden until CanRestoreBeVisible is
				// set to true.
				ChangeVisibility(subscriptionElement, value);
				if (CanRestoreBeVisible) { ChangeVisibility(restoreElement, value); }
			}
		}

		public DateTime ValidUntilDate
		{
			get => validUntilDate;
			set
			{
				// Skips the update when the date is unchanged, so assigning the default DateTime
				// never writes text into the empty row; new dates use the current culture's short
				// date pattern ("d").
				if (value != validUntilDate && !value.Equals(validUntilDate))
				{
					validUntilDate = value;
					UpdateAccountInfoText(validUntilDateElement, String.Concat(Strings.ValidUntil, ": "), validUntilDate.ToString("d", CultureInfo.CurrentCulture));
				}
			}
		}

		public bool ValidUntilDateElementVisible
		{
			get => validUntilDateElement.Visibility == ElementVisibility.Visible;
			set
			{
				// Unlike ChangeVisibility, showing restores WrapContent rather than
				// SETTINGS_HEIGHT, because info rows size to their text; hiding sets height 0 so
				// the row takes no space.
				if (value != (validUntilDateElement.Visibility == ElementVisibility.Visible))
				{
					validUntilDateElement.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Invisible;
					if (value) { validUntilDateElement.HeightMode = SizeMode.WrapContent; } else { validUntilDateElement.Height = 0; }
				}
			}
		}

		protected override void CreateViewContent()
		{
			var accountAndSettingsColors = AccountAndSettingsColors.GetInstance();
			var isGalaxie = AppType.Brand == AppBrand.Galaxie;
			View.BackgroundColor = accountAndSettingsColors.Background;

			// All rows stack vertically in one container that fills the view, in the order they
			// are added below.
			var scrollContainer = new UIElementStackContainer()
			{
				Orientation = Orientation.Vertical,
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.MatchParent
			};

			// The first info row gets 40 of top padding; later rows use 10 above and 10 below, so
			// neighbouring rows are 20 apart.
			emailElement = CreateAccountInfoTextElement(ACCOUNT_INFOS_TOP_PADDING, ACCOUNT_SETTINGS_ELEMENTS_SPACING);
			scrollContainer.AddChild(emailElement);

			membershipElement = CreateAccountInfoTextElement(ACCOUNT_SETTINGS_ELEMENTS_SPACING, ACCOUNT_SETTINGS_ELEMENTS_SPACING);
			scrollContainer.AddChild(membershipElement);

			validUntilDateElement = CreateAccountInfoTextElement(ACCOUNT_SETTINGS_ELEMENTS_SPACING, ACCOUNT_SETTINGS_ELEMENTS_SPACING);
			scrollContainer.AddChild(validUntilDateElement);

			// Band in the info background colour, 30 high (the value of
			// ACCOUNT_SETTINGS_LEFT_MARGIN), extending the account info block below its last row.
			var emailMembershipFirstSeparation = new UIElement()
			{
				WidthMode = SizeMode.MatchParent,
				Height = ACCOUNT_SETTINGS_LEFT_MARGIN,
				BackgroundColor = accountAndSettingsColors.AccountInfoBackground,
			};
			scrollContainer.AddChild(emailMembershipFirstSeparation);

			// Spacer of 20 with no background colour, separating the info block from the setting
			// rows.
			var accountInformationAsSettingsSeparation = new UIElement()
			{
				WidthMode = SizeMode.MatchParent,
				Height = ACCOUNT_INFOS_IN_BETWEEN_PADDING
			};
			scrollContainer.AddChild(accountInformationAsSettingsSeparation);

			// Icons come in two sets: the plain resource when the brand is Galaxie and the Sk
			// variant otherwise.
			subscriptionElement = CreateAccountSettingElement(isGalaxie ? Images.ContextualIconsModifySubscription : Images.ContextualIconsModifySubscriptionSk, CreateAccountSettingTextElement(Strings.SubscribeNow));
			subscriptionElement.SetClickAction(() => Command(SettingsAction.Subscribe));
			scrollContainer.AddChild(subscriptionElement);

			manageSubscriptionElement = CreateAccountSettingElement(isGalaxie ? Images.ContextualIconsModifySubscription : Images.ContextualIconsModifySubscriptionSk, CreateAccountSettingTextElement(Strings.ManageSubscription));
			manageSubscriptionElement.SetClickAction(() => Command(SettingsAction.Manage));
			scrollContainer.AddChild(manageSubscriptionElement);

			restoreElement = CreateAccountSettingElement(isGalaxie? Images.ContextualIconsRestorePurchase : Images.ContextualIconsRestorePurchaseSk, CreateAccountSettingTextElement(Strings.RestoreSubscription));
			restoreElement.SetClickAction(() => Command(SettingsAction.Restore));
			scrollContainer.AddChild(restoreElement);

			// The product registration row exists only for Galaxie; for other brands
			// productRegistrationElement stays null.
			if (AppType.Brand == AppBrand.Galaxie)
			{
				productRegistrationElement = CreateAccountSettingElement(Images.ContextualIconsProductRegistration, CreateAccountSettingTextElement(Strings.ProductRegistration));
				productRegistrationElement.SetClickAction(() => Command(SettingsAction.ProductRegistration));
				scrollContainer.AddChild(productRegistrationElement);
			}

			communicationPreferencesElement = CreateAccountSettingElement(isGalaxie ? Images.ContextualIconsCommunicationPreferences : Images.ContextualIconsCommunicationPreferencesSk, CreateAccountSettingTextElement(Strings.CommunicationPreferences));
			communicationPreferencesElement.SetClickAction(() => Command(SettingsAction.OpenCommunicationPreferences));
			scrollContainer.AddChild(communicationPreferencesElement);

			checkForUpdatesElement = CreateAccountSettingElement(Images.ButtonSetting, CreateAccountSettingTextElement(Strings.CheckForUpdatesButtonLabel));
			checkForUpdatesElement.SetClickAction(() => Command(SettingsAction.CheckForUpdates));
			scrollContainer.AddChild(checkForUpdatesElement);

			View.AddChild(scrollContainer);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Drops all Command subscribers when disposing, before the base view is disposed.
				Command = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out one setting row: icon at the left edge, arrow at the right edge, and the text
		/// between them, with 5 (10 / 2) between text and arrow and the icon's right margin of 10
		/// before the text.
		/// </summary>
		private static IUIElementContainer CreateAccountSettingElement(string settingIconResource, ITextElement textElement)
		{
			var settingElement = new ConstraintContainer()
			{
				WidthMode = SizeMode.MatchParent,
				Height = SETTINGS_HEIGHT,
				PaddingLeft = ACCOUNT_SETTINGS_LEFT_MARGIN,
				PaddingRight = ACCOUNT_SETTINGS_RIGHT_MARGIN
			};

			var icon = new ImageElement()
			{
				HeightMode = SizeMode.WrapContent,
				WidthMode = SizeMode.WrapContent,
				Image = Image.FromResource(settingIconResource),
				VerticalLayoutGravity = LayoutGravity.Center,
				MarginRight = ACCOUNT_SETTINGS_ELEMENTS_SPACING
			};
			settingElement.AddChild(icon);

			settingElement.AddChild(textElement);

			var rightArrow = new ImageElement()
			{
				HeightMode = SizeMode.WrapContent,
				WidthMode = SizeMode.WrapContent,
				Image = Image.FromResource(AppType.Brand == AppBrand.Karafun ? Images.ArrowViewAllDark : Images.ArrowViewAll),
				VerticalLayoutGravity = LayoutGravity.Center
			};
			settingElement.AddChild(rightArrow);

			// The set is cloned after all three children are added so it starts from the
			// container's current children, and it only takes effect through ApplyTo at the end.
			var constraintSet = new SCConstraintSet();
			constraintSet.Clone(settingElement);

			constraintSet.ConstrainWidth(textElement, -1);
			constraintSet.Connect(icon, ConstraintSide.Left, null, ConstraintSide.Left, 0);
			constraintSet.Connect(rightArrow, ConstraintSide.Right, null, ConstraintSide.Right, 0);
			constraintSet.Connect(textElement, ConstraintSide.Left, icon, ConstraintSide.Right, 0);
			constraintSet.Connect(textElement, ConstraintSide.Right, rightArrow, ConstraintSide.Left, ACCOUNT_SETTINGS_ELEMENTS_SPACING / 2);

			constraintSet.ApplyTo(settingElement);

			return settingElement;
		}

		/// <summary>
		/// Acts only when the requested state differs from the current one. Shown rows always get
		/// SETTINGS_HEIGHT, which fits the fixed-height setting rows but not the wrap-content info
		/// rows.
		/// </summary>
		private void ChangeVisibility(IUIElement element, bool visible)
		{
			if (visible != (element.Visibility == ElementVisibility.Visible))
			{
				element.Visibility = visible ? ElementVisibility.Visible : ElementVisibility.Invisible;
				if (visible) { element.Height = SETTINGS_HEIGHT; } else { element.Height = 0; }
			}
		}

		/// <summary>
		/// Info rows start empty as a single line; UpdateAccountInfoText later switches them to two
		/// tail-truncated lines. Their background matches the separator band so rows and band read
		/// as one block, and TextColor here colours the label part.
		/// </summary>
		private ITextElement CreateAccountInfoTextElement(int paddingTop, int paddingBottom)
		{
			var isGalaxie = AppType.Brand == AppBrand.Galaxie;
			var accountAndSettingsColors = AccountAndSettingsColors.GetInstance();
			ITextElement infoText = new TextElement()
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.WrapContent,
				PaddingTop = paddingTop,
				PaddingBottom = paddingBottom,
				PaddingLeft = ACCOUNT_INFOS_LEFT_PADDING,
				PaddingRight = ACCOUNT_INFOS_RIGHT_PADDING,
				BackgroundColor = accountAndSettingsColors.AccountInfoBackground,
				TextColor = accountAndSettingsColors.AccountInfoLeftText,
				Font = (isGalaxie ? Fonts.NORMAL : Fonts.ITALIC_BLACK).WithSize(ACCOUNT_INFOS_FONT_SIZE),
				TextAlignment = TextAlignment.Left,
				Lines = 1,
				LineBreak = LineBreak.WordWrap
			};

			return infoText;
		}

		/// <summary>
		/// Setting labels take at most two lines, truncated at the tail, and their width comes from
		/// the constraints set in CreateAccountSettingElement. Galaxie uses the device-dependent
		/// size, other brands a fixed 18 in italic black.
		/// </summary>
		private ITextElement CreateAccountSettingTextElement(String settingText)
		{
			var isGalaxie = AppType.Brand == AppBrand.Galaxie;
			var accountAndSettingsColors = AccountAndSettingsColors.GetInstance();
			return new TextElement()
			{
				WidthMode = SizeMode.Fixed,
				HeightMode = SizeMode.WrapContent,
				TextColor = accountAndSettingsColors.SettingsText,
				Text = settingText,
				Font = isGalaxie ? Fonts.NORMAL.WithSize(ACCOUNT_SETTINGS_FONT_SIZE) : Fonts.ITALIC_BLACK.WithSize(18),
				Lines = 2,
				LineBreak = LineBreak.TailTruncation,
				TextAlignment = TextAlignment.Left,
				VerticalLayoutGravity = LayoutGravity.Center
			};
		}

		/// <summary>
		/// Rebuilds the whole text as label then value, for example the email hint plus ": " and
		/// the email, passing the value with the semibold (Galaxie) or normal font and the
		/// AccountInfoRightText colour so it stands apart from the label.
		/// </summary>
		private void UpdateAccountInfoText(ITextElement textElement, string label, string value)
		{
			var isGalaxie = AppType.Brand == AppBrand.Galaxie;
			var accountAndSettingsColors = AccountAndSettingsColors.GetInstance();
			var textAttributes = new TextAttributes()
			{
				Font = (isGalaxie ? Fonts.SEMIBOLD : Fonts.NORMAL).WithSize(ACCOUNT_INFOS_FONT_SIZE),
				TextColor = accountAndSettingsColors.AccountInfoRightText,
			};
			textElement.AttributedText = textElement.MakeAttributedText(label + value, new[] { value }, textAttributes);
			textElement.LineBreak = LineBreak.TailTruncation;
			textElement.Lines = 2;
		}
	}
}
