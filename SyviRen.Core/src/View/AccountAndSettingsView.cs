/*
 * Builds the account-and-settings screen. A colored block of account info text rows (email,
 * membership, valid-until date) sits at the top, followed by a vertical list of tappable setting
 * rows and a delete-account button placed at the bottom. Each row's click raises Command with a
 * SettingsAction, so the subscribed controller decides what happens. The controller pushes state
 * back through the properties: the string and date setters rebuild a row's styled text only when
 * the value changes, and the boolean properties show or collapse rows. Every property dereferences
 * elements created in CreateViewContent, so that method must have run before any property is read
 * or set.
 */
using System;
using System.Globalization;
using SyviRen.Core.Constants;
using SyviRen.Core.Controller;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Communication.Galaxie;

namespace SyviRen.Core.View;

public class AccountAndSettingsView : LoadView, IAccountAndSettingsView
{
    /// <summary>
    /// Padding for the account info text rows. ACCOUNT_INFOS_IN_BETWEEN_PADDING is also used as the
    /// height of the plain spacer above the settings and as the delete button's side margins.
    /// </summary>
    private const int ACCOUNT_INFOS_BOTTOM_PADDING = 40;
    private const int ACCOUNT_INFOS_IN_BETWEEN_PADDING = 20;
    private const int ACCOUNT_INFOS_LEFT_PADDING = 32;
    private const int ACCOUNT_INFOS_RIGHT_PADDING = 32;
    private const int ACCOUNT_INFOS_TOP_PADDING = 40;

    /// <summary>
    /// Evaluated once when the type is initialized: 20 on tablets and 18 otherwise.
    /// UpdateAccountInfoText applies the same size to the styled value part, so label and value
    /// stay the same size.
    /// </summary>
    private static readonly int ACCOUNT_INFOS_FONT_SIZE = DeviceUtils.IsTablet ? 20 : 18;
    /// <summary>
    /// Applies to setting row labels only when the brand is SELLEZO; every other brand uses a fixed
    /// size of 18 in CreateAccountSettingTextElement.
    /// </summary>
    private static readonly int ACCOUNT_SETTINGS_FONT_SIZE = DeviceUtils.IsTablet ? 15 : 14;
    private const int ACCOUNT_SETTINGS_ELEMENTS_SPACING = 10;
    private const int ACCOUNT_SETTINGS_LEFT_MARGIN = 30;
    private const int ACCOUNT_SETTINGS_RIGHT_MARGIN = 25;
    /// <summary>
    /// Fixed height of each setting row. ChangeVisibility writes it back when a row is shown again,
    /// so this value is both the initial and the restored height.
    /// </summary>
    private const int SETTINGS_HEIGHT = 55;

    /// <summary>
    /// The getter reads the element's current Visibility, so it always reflects what is on screen.
    /// The setter goes through ChangeVisibility, which also collapses the row's height.
    /// </summary>
    public bool CanCommunicationPreferencesBeVisible
    {
        get => communicationPreferencesElement.Visibility == Visibility.Visible;
        set => ChangeVisibility(communicationPreferencesElement, value);
    }

    public bool CanRestoreBeVisible
    {
        get => restoreElement.Visibility == Visibility.Visible;
        set => ChangeVisibility(restoreElement, value);
    }

    public bool CheckForUpdatesVisible
    {
        get => checkForUpdatesElement.Visibility == Visibility.Visible;
        set => ChangeVisibility(checkForUpdatesElement, value);
    }

    public bool PersonalizedAdsVisible
    {
        get => personalizedAdsElement.Visibility == Visibility.Visible;
        set => ChangeVisibility(personalizedAdsElement, value);
    }

    /// <summary>
    /// Unlike the setting rows, only Visibility is switched here; the button's height is never
    /// touched.
    /// </summary>
    public bool DeleteAccountVisible
    {
        get => deleteAccountButton.Visibility == Visibility.Visible;
        set => deleteAccountButton.Visibility = value ? Visibility.Visible : Visibility.Gone;
    }

    public string Email
    {
        get => email;
        set
        {
            if (value != email)
            {
                email = value;
                UpdateAccountInfoText(emailElement, Strings.EmailHint + ": ", email);
            }
        }
    }

    public bool ManageSubscriptionVisible
    {
        get => manageSubscriptionElement.Visibility == Visibility.Visible;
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
                UpdateAccountInfoText(membershipElement, Strings.Membership + ": ", membership);
            }
        }
    }

    /// <summary>
    /// Hiding the subscription row also hides the restore row, but only if restore was visible. For
    /// example, with restore visible, setting false hides both rows. Setting true afterwards reads
    /// CanRestoreBeVisible as false, so restore stays hidden until CanRestoreBeVisible is set to
    /// true.
    /// </summary>
    public bool SubscriptionVisible
    {
        get => subscriptionElement.Visibility == Visibility.Visible;
        set
        {
            ChangeVisibility(subscriptionElement, value);
            if (CanRestoreBeVisible)
            {
                ChangeVisibility(restoreElement, value);
            }
        }
    }

    public DateTime ValidUntilDate
    {
        get => validUntilDate;
        set
        {
            // The field starts as default(DateTime), so assigning that same value first produces
            // no text. Otherwise the date is formatted with the current culture's short date
            // pattern.
            if (value != validUntilDate && !value.Equals(validUntilDate))
            {
                validUntilDate = value;
                UpdateAccountInfoText(validUntilDateElement, Strings.ValidUntil + ": ",
                    validUntilDate.ToString("d", CultureInfo.CurrentCulture));
            }
        }
    }

    /// <summary>
    /// This is an info text row, so showing it returns the height to wrap-content instead of using
    /// SETTINGS_HEIGHT. Hiding it sets the height to 0. The outer check makes a repeated assignment
    /// a no-op.
    /// </summary>
    public bool ValidUntilDateElementVisible
    {
        get => validUntilDateElement.Visibility == Visibility.Visible;
        set
        {
            if (value != (validUntilDateElement.Visibility == Visibility.Visible))
            {
                validUntilDateElement.Visibility = value ? Visibility.Visible : Visibility.Gone;

                if (value)
                {
                    validUntilDateElement.HeightMode = SizeMode.Wrap;
                }
                else
                {
                    validUntilDateElement.Height = 0;
                }
            }
        }
    }

    /// <summary>
    /// Starts as a no-op delegate, so a row click before any subscription does not hit a null
    /// event.
    /// </summary>
    public event Action<SettingsAction> Command = _ => { };

    /// <summary>
    /// Loader colors come from the same shared color instance used for the rest of the screen.
    /// </summary>
    protected override ILoadingBehaviourStyle LoaderStyle { get; } =
        AccountAndSettingsColors.GetInstance().LoadingStyle;

    /// <summary>
    /// The order of AddChild calls on the vertical stack is the on-screen order from top to bottom.
    /// All fields used by the public properties are assigned here.
    /// </summary>
    protected override void CreateViewContent()
    {
        var colors = AccountAndSettingsColors.GetInstance();
        // When the brand is SELLEZO, this flag selects the first icon of each pair and the fonts
        // used below.
        var isSonyBrand = AppType.Brand == AppBrand.SELLEZO;

        View.BackgroundColor = colors.Background;

        var mainLayout = new UIElementStackContainer
        {
            Orientation = Orientation.Vertical,
            WidthMode = SizeMode.MatchParent,
            HeightMode = SizeMode.MatchParent
        };

        // Only the email row gets 40 on top. Each row pads 10 below and the next pads 10 above, so
        // neighboring texts are 20 apart.
        emailElement =
            CreateAccountInfoTextElement(ACCOUNT_INFOS_TOP_PADDING, ACCOUNT_SETTINGS_ELEMENTS_SPACING);
        mainLayout.AddChild(emailElement);
        membershipElement =
            CreateAccountInfoTextElement(ACCOUNT_SETTINGS_ELEMENTS_SPACING, ACCOUNT_SETTINGS_ELEMENTS_SPACING);
        mainLayout.AddChild(membershipElement);
        validUntilDateElement =
            CreateAccountInfoTextElement(ACCOUNT_SETTINGS_ELEMENTS_SPACING, ACCOUNT_SETTINGS_ELEMENTS_SPACING);
        mainLayout.AddChild(validUntilDateElement);

        // A 30-high spacer with the info background extends the colored block below the last info
        // row. A 20-high transparent spacer then separates it from the settings list.
        var spaceAccountInfo = new UIElement
        {
            WidthMode = SizeMode.MatchParent,
            Height = ACCOUNT_SETTINGS_LEFT_MARGIN,
            BackgroundColor = colors.AccountInfoBackground
        };
        mainLayout.AddChild(spaceAccountInfo);

        var spaceSetting = new UIElement
        {
            WidthMode = SizeMode.MatchParent,
            Height = ACCOUNT_INFOS_IN_BETWEEN_PADDING
        };
        mainLayout.AddChild(spaceSetting);

        subscriptionElement = 
            CreateAccountSettingElement(isSonyBrand
                    ? Images.ContextualIconsModifySubscription
                    : Images.ContextualIconsModifySubscriptionSk,
                CreateAccountSettingTextElement(Strings.SubscribeNow));
        // Each click lambda reads the Command field at click time, so handlers subscribed after
        // the view is built still receive the action.
        subscriptionElement.SetClickAction(() => Command(SettingsAction.Subscribe), true);
        mainLayout.AddChild(subscriptionElement);

        manageSubscriptionElement =
            CreateAccountSettingElement(isSonyBrand ? Images.ContextualIconsModifySubscription : Images.ContextualIconsModifySubscriptionSk,
                CreateAccountSettingTextElement(Strings.ManageSubscription));
        manageSubscriptionElement.SetClickAction(() => Command(SettingsAction.Manage), true);
        mainLayout.AddChild(manageSubscriptionElement);

        restoreElement =
            CreateAccountSettingElement(
                isSonyBrand ? Images.ContextualIconsRestorePurchase : Images.ContextualIconsRestorePurchaseSk,
                CreateAccountSettingTextElement(Strings.RestoreSubscription));
        restoreElement.SetClickAction(() => Command(SettingsAction.Restore), true);
        mainLayout.AddChild(restoreElement);

        // This row exists only for the SELLEZO brand. For other brands the field stays null, and
        // no property reads it.
        if (AppType.Brand == AppBrand.SELLEZO)
        {
            productRegistrationElement =
                CreateAccountSettingElement(Images.ContextualIconsProductRegistration,
                    CreateAccountSettingTextElement(Strings.ProductRegistration));
            productRegistrationElement.SetClickAction(() => Command(SettingsAction.ProductRegistration),
                true);
            mainLayout.AddChild(productRegistrationElement);
        }

        communicationPreferencesElement =
            CreateAccountSettingElement(
                isSonyBrand ? Images.ContextualIconsCommunicationPreferences : Images.ContextualIconsCommunicationPreferencesSk,
                CreateAccountSettingTextElement(Strings.CommunicationPreferences));
        communicationPreferencesElement.SetClickAction(() => Command(SettingsAction.OpenCommunicationPreferences), true);
        mainLayout.AddChild(communicationPreferencesElement);

        checkForUpdatesElement = CreateAccountSettingElement(Images.ButtonSetting,
            CreateAccountSettingTextElement(Strings.CheckForUpdatesButtonLabel));
        checkForUpdatesElement.SetClickAction(() => Command(SettingsAction.CheckForUpdates), true);
        mainLayout.AddChild(checkForUpdatesElement);

        personalizedAdsElement =
            CreateAccountSettingElement(
                isSonyBrand ? Images.ContextualIconsReset : Images.ContextualIconsResetSk,
                CreateAccountSettingTextElement("Personalized Ads"));
        personalizedAdsElement.SetClickAction(() => Command(SettingsAction.PersonalizedAds), true);
        mainLayout.AddChild(personalizedAdsElement);

        // The stack is added to View before the delete button. The button's End vertical gravity
        // and 10 bottom margin place it at the bottom edge, inset by 20 on each side.
        View.AddChild(mainLayout);

        deleteAccountButton = new ButtonElement(ButtonStyle.ColoredBorder)
        {
            Text = Strings.DeleteAccount,
            VerticalLayoutGravity = LayoutGravity.End,
            MarginLeft = ACCOUNT_INFOS_IN_BETWEEN_PADDING,
            MarginRight = ACCOUNT_INFOS_IN_BETWEEN_PADDING,
            MarginBottom = ACCOUNT_SETTINGS_ELEMENTS_SPACING
        };
        deleteAccountButton.SetClickAction(() => Command(SettingsAction.DeleteAccount), true);
        View.AddChild(deleteAccountButton);
    }

    protected override void Dispose(bool disposing)
    {
        // Only a managed dispose drops the event's delegates, which releases the references this
        // view holds to its subscribers.
        if (disposing)
        {
            Command = null;
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out one setting row with constraints. The left icon is pinned to the row start and the
    /// brand-specific arrow to the row end. The text is stretched between them, with a gap of 5
    /// before the arrow. The padding of 30 and 25 insets the row content from the screen edges.
    /// </summary>
    private static IUIElementContainer CreateAccountSettingElement(string settingIconResource, ITextElement textElement)
    {
        var settingsLine = new ConstraintContainer
        {
            WidthMode = SizeMode.MatchParent,
            Height = SETTINGS_HEIGHT,
            PaddingLeft = ACCOUNT_SETTINGS_LEFT_MARGIN,
            PaddingRight = ACCOUNT_SETTINGS_RIGHT_MARGIN
        };

        var leftIcon = new ImageElement
        {
            HeightMode = SizeMode.Wrap,
            WidthMode = SizeMode.Wrap,
            Image = Image.FromResource(settingIconResource),
            VerticalLayoutGravity = LayoutGravity.Center,
            MarginRight = ACCOUNT_SETTINGS_ELEMENTS_SPACING
        };
        settingsLine.AddChild(leftIcon);
        settingsLine.AddChild(textElement);

        var rightIcon = new ImageElement
        {
            HeightMode = SizeMode.Wrap,
            WidthMode = SizeMode.Wrap,
            Image = Image.FromResource(AppType.Brand == AppBrand.SELLEZO
                ? Images.ArrowViewAllDark
                : Images.ArrowViewAll),
            VerticalLayoutGravity = LayoutGravity.Center
        };
        settingsLine.AddChild(rightIcon);
        
        // Clone copies the constraints of the children already added, so all three children must
        // be added before this point. ApplyTo then writes the edited set back to the row.
        var layoutConstraintSet = new SCConstraintSet();
        layoutConstraintSet.Clone(settingsLine);
        // MATCH_CONSTRAINT makes the text width come from its start and end connections, so long
        // labels wrap within the space between the icons instead of overlapping the arrow.
        layoutConstraintSet.ConstrainWidth(textElement, SCConstraintSet.MATCH_CONSTRAINT);
        layoutConstraintSet.Connect(leftIcon, ConstraintSide.Start, null, ConstraintSide.Start, 0);
        layoutConstraintSet.Connect(rightIcon, ConstraintSide.End, null, ConstraintSide.End, 0);
        layoutConstraintSet.Connect(textElement, ConstraintSide.Start, leftIcon, ConstraintSide.End, 0);
        layoutConstraintSet.Connect(textElement, ConstraintSide.End, rightIcon, ConstraintSide.Start, 5);
        layoutConstraintSet.ApplyTo(settingsLine);

        return settingsLine;
    }

    private void ChangeVisibility(IUIElement element, bool visible)
    {
        // Nothing changes if the element is already in the requested state. Hiding uses Gone plus
        // a height of 0, and showing restores SETTINGS_HEIGHT. This suits only the fixed-height
        // setting rows, not the wrap-height info rows.
        if (visible != (element.Visibility == Visibility.Visible))
        {
            element.Visibility = visible ? Visibility.Visible : Visibility.Gone;
            element.Height = visible ? SETTINGS_HEIGHT : 0;
        }
    }

    private string email;
    private string membership;
    private DateTime validUntilDate;

    private IUIElementContainer checkForUpdatesElement;
    private IUIElementContainer personalizedAdsElement;
    private IUIElementContainer communicationPreferencesElement;
    private ITextElement emailElement;
    private IUIElementContainer manageSubscriptionElement;
    private ITextElement membershipElement;
    private IUIElementContainer productRegistrationElement;
    private IUIElementContainer restoreElement;
    private IUIElementContainer subscriptionElement;
    private ITextElement validUntilDateElement;
    private IButtonElement deleteAccountButton;

    /// <summary>
    /// Info rows start as single-line with no line break. UpdateAccountInfoText switches them to
    /// two lines with end truncation once text is set. The base font and color here style the label
    /// part.
    /// </summary>
    private ITextElement CreateAccountInfoTextElement(int paddingTop, int paddingBottom)
    {
        var isSonyBrand = AppType.Brand == AppBrand.SELLEZO;
        var colors = AccountAndSettingsColors.GetInstance();
        return new TextElement
        {
            WidthMode = SizeMode.MatchParent,
            HeightMode = SizeMode.Wrap,
            PaddingTop = paddingTop,
            PaddingBottom = paddingBottom,
            PaddingLeft = ACCOUNT_INFOS_LEFT_PADDING,
            PaddingRight = ACCOUNT_INFOS_RIGHT_PADDING,
            BackgroundColor = colors.AccountInfoBackground,
            TextColor = colors.AccountInfoLeftText,
            Font = (isSonyBrand ? Fonts.NORMAL : Fonts.ITALIC_BLACK)
                .WithSize(ACCOUNT_INFOS_FONT_SIZE),
            TextAlignment = TextAlignment.Left,
            Lines = 1,
            LineBreak = LineBreak.None
        };
    }

    /// <summary>
    /// Labels may take two lines and are truncated at the end. Non-SELLEZO brands always use size
    /// 18, whatever the device.
    /// </summary>
    private ITextElement CreateAccountSettingTextElement(string settingText)
    {
        var isSonyBrand = AppType.Brand == AppBrand.SELLEZO;
        var colors = AccountAndSettingsColors.GetInstance();
        return new TextElement
        {
            WidthMode = SizeMode.MatchParent,
            HeightMode = SizeMode.Wrap,
            TextColor = colors.SettingsText,
            Text = settingText,
            Font = isSonyBrand ? Fonts.NORMAL.WithSize(ACCOUNT_SETTINGS_FONT_SIZE) : Fonts.ITALIC_BLACK.WithSize(18),
            Lines = 2,
            LineBreak = LineBreak.End,
            TextAlignment = TextAlignment.Left,
            VerticalLayoutGravity = LayoutGravity.Center
        };
    }

    /// <summary>
    /// Builds the full string as label plus value and styles only the value substring. For example,
    /// label "Membership: " with value "Premium" gives "Membership: Premium", where "Premium" uses
    /// the right-text color and the SEMIBOLD font (SELLEZO) or NORMAL font. The label keeps the
    /// element's base style.
    /// </summary>
    private void UpdateAccountInfoText(ITextElement textElement, string label, string value)
    {
        var isSonyBrand = AppType.Brand == AppBrand.SELLEZO;
        var colors = AccountAndSettingsColors.GetInstance();
        textElement.AttributedText =
            textElement.MakeAttributedText(label + value, new[] { value },
                new TextAttributes
                {
                    Font = (isSonyBrand ? Fonts.SEMIBOLD : Fonts.NORMAL).WithSize(ACCOUNT_INFOS_FONT_SIZE),
                    TextColor = colors.AccountInfoRightText
                });
        textElement.LineBreak = LineBreak.End;
        textElement.Lines = 2;
    }
}
