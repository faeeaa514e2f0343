/*
 * Builds a developer settings screen: a column of labels, a URL field, toggles, buttons and two
 * placeholder containers inside a vertical scroll area, with an apply button kept below that area.
 * CreateViewContent has to run first, because it creates the containers and the URL field that
 * ApiUrl, SetupForceFeatures and SetOverrideData use. SetupForceFeatures and SetOverrideData then
 * fill the placeholders from caller data, and the callbacks of the new controls report user
 * choices back through the caller's delegates and data objects. Every text field that gets created
 * is added to the responders list, and InitializeKeyboardBehaviour passes a snapshot of that list
 * to a keyboard behavior.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using SyviRen.Core.API.Override;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Component;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.Core.Implementation;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.UI.Core.API.View
{
    /// <summary>
    /// Screen class. It exposes the controls through an interface so that another class can read
    /// them and attach actions. The view itself only wires the force-feature and override rows.
    /// </summary>
    public class DevSettingsView : LoadView, IDevSettingsView
    {
        /// <summary>
        /// Created in CreateViewContent and added straight to View, not to the scrolled Container,
        /// so it stays in place while the list scrolls.
        /// </summary>
        public IButtonElement ApplyChangesButton { get; private set; }
        public IToggleDescriptionComponent AlertMessageEnabledToggle { get; private set; }
        public IToggleDescriptionComponent AppRatingDisableDaysToggle { get; private set; }
        public IToggleDescriptionComponent AppRatingDisableLaunchesToggle { get; private set; }
        public IToggleDescriptionComponent AppRatingDisablePointsToggle { get; private set; }
        public ITextElement AppRatingInfo { get; private set; }
        public IToggleDescriptionComponent AppRatingSettingsToggle { get; private set; }
        public IToggleDescriptionComponent BannerAdsFastRefreshEnabledToggle { get; private set; }
        public IButtonElement ChooseUrlFromListButton { get; private set; }
        /// <summary>
        /// Set only when the platform is iOS. On other platforms it stays null, so code that uses
        /// it has to check for null first.
        /// </summary>
        public IButtonElement CleanupTransactionsButton { get; private set; }
        /// <summary>
        /// The vertical stack inside the scroll element. Every control except ApplyChangesButton is
        /// added to it, and the order of the AddChild calls sets the order on screen.
        /// </summary>
        public IUIElementContainer Container { get; private set; }
        public IToggleDescriptionComponent DisableHoneymoonToggle { get; private set; }
        public IToggleDescriptionComponent DisablePrerollAdsDelayToggle { get; private set; }
        public IToggleDescriptionComponent HttpsEnabledToggle { get; private set; }

        /// <summary>
        /// Reads and writes the edit field's text directly and keeps no copy. urlEditText is null
        /// until CreateViewContent runs, so using this property earlier throws a
        /// NullReferenceException.
        /// </summary>
        public string ApiUrl
        {
            get => urlEditText.Text;
            set => urlEditText.Text = value;
        }

        public ITextElement Info { get; private set; }
        public IButtonElement LogsButton { get; private set; }
        public ITextElement MarketingCloudDeviceId { get; private set; }
        public IButtonElement ResetAppRatingButton { get; private set; }
        public IButtonElement ResetHoneymoonButton { get; private set; }
        public ITextElement UrlLabel { get; private set; }
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = LoadingStyle.WhiteLoaderOnBlackBackground;
        /// <summary>
        /// Starts with an empty delegate, so the invocation in AddOverrideView does not throw even
        /// when no handler is attached.
        /// </summary>
        public event Action DismissKeyboard = delegate { };
        /// <summary>
        /// Every editable text element that has been created: the URL field plus one field per
        /// override row. InitializeKeyboardBehaviour copies it into an array.
        /// </summary>
        private readonly IList<IUIElement> responders = new List<IUIElement>();

        /// <summary>
        /// Empty placeholder made in CreateViewContent. SetupForceFeatures clears it and fills it
        /// with one segmented control per feature, followed by a reset button.
        /// </summary>
        private UIElementStackContainer forceFeatureContainer;
        /// <summary>
        /// Placeholder made in CreateViewContent that receives one PropertyOverrideView per
        /// override property. Nothing ever clears it.
        /// </summary>
        private UIElementStackContainer overrideContainer;
        private EditTextElement urlEditText;

        /// <summary>
        /// ToArray takes a snapshot. Text fields added after this call, such as override rows from
        /// a later SetOverrideData, are not passed to the behavior, so call this after the override
        /// data has been set.
        /// </summary>
        public void InitializeKeyboardBehaviour(KeyboardBaseBehavior keyboardBehavior)
        {
            keyboardBehavior.Initialize(View, responders.ToArray());
        }

        /// <summary>
        /// Flattens the two-level dictionary. Every property of every section becomes one row in
        /// the same overrideContainer, and the section grouping does not appear on screen. Nothing
        /// is removed first, so each call adds more rows and more responders.
        /// </summary>
        public void SetOverrideData(ImmutableDictionary<string, DataOverride> overrideDictionary)
        {
            foreach (var section in overrideDictionary.Values)
            foreach (var data in section.Properties.Values)
            {
                AddOverrideView(overrideContainer, data);
            }
        }

        /// <summary>
        /// Rebuilds the force-feature area from the start: it clears the container, adds one
        /// three-item segmented control per feature, then adds one reset button. A second call
        /// therefore replaces the first call's controls instead of adding to them.
        /// </summary>
        public void SetupForceFeatures(List<ForceFeatureInfo> forceFeatureInfos, Action resetForceFeatures)
        {
            forceFeatureContainer.RemoveAllChild();
            foreach (var forceFeatureInfo in forceFeatureInfos)
            {
                // Each lambda captures the forceFeatureInfo of its own loop pass. C# gives the
                // foreach variable a new binding on every iteration, so every control reports
                // changes for its own feature.
                var forceOnItem = new SegmentedControlItem
                {
                    Title = "Force ON",
                    Description = forceFeatureInfo.FeatureDescription,
                    Enabled = true,
                    OnSelectedAction = () => forceFeatureInfo.OnChangeAction(FeatureState.Force_ON)
                };

                // The middle item's title shows the server value in parentheses. A feature whose
                // ServerValue is true gets the title "Normal (ON)", and one whose ServerValue is
                // false gets "Normal (OFF)".
                var normalItem = new SegmentedControlItem
                {
                    Title = "Normal (" + (forceFeatureInfo.ServerValue ? "ON" : "OFF") + ")",
                    Description = forceFeatureInfo.FeatureDescription,
                    Enabled = true,
                    OnSelectedAction = () => forceFeatureInfo.OnChangeAction(FeatureState.Normal)
                };

                var forceOffItem = new SegmentedControlItem
                {
                    Title = "Force OFF",
                    Description = forceFeatureInfo.FeatureDescription,
                    Enabled = true,
                    OnSelectedAction = () => forceFeatureInfo.OnChangeAction(FeatureState.Force_OFF)
                };

                // The order ON, Normal, OFF is a contract with GetCurrentForceFeaturePosition,
                // which returns indexes 0, 1 and 2 in the same order. If this list is reordered,
                // the switch must change with it.
                var items = new List<SegmentedControlItem>(3) { forceOnItem, normalItem, forceOffItem };

                var segmentedControl = new SegmentedControlElement
                {
                    WidthMode = SizeMode.SW_MATCH_PARENT,
                    HeightMode = SizeMode.WRAP_CONTENT,
                    MarginBottom = MarginDimensions.SMALL_MARGIN
                };

                // The control's title is the feature's ToString text. The initial selection comes
                // from the feature's current state. For example, a state of Force_OFF gives
                // position 2, which selects forceOffItem.
                segmentedControl.SetupSegmentedControl(forceFeatureInfo.ForceFeature.Feature.ToString(),
                    items, GetCurrentForceFeaturePosition(forceFeatureInfo));

                forceFeatureContainer.AddChild(segmentedControl);
            }

            // Added after the loop, so the reset button is always the last child. Because the
            // container was cleared, only one reset button exists after each call.
            var resetForceFeatureGatesButton = new ButtonElement(ButtonStyle.WhiteBackground)
            {
                MarginTop = MarginDimensions.BUTTON_MARGIN,
                MarginBottom = MarginDimensions.MEDIUM_MARGIN,
                Text = "Reset Features",
            };

            forceFeatureContainer.AddChild(resetForceFeatureGatesButton);
            resetForceFeatureGatesButton.SetClickAction(resetForceFeatures, true);
        }

        /// <summary>
        /// Builds the fixed layout. The scroll element and the apply button go directly on View,
        /// and everything else goes into Container. The constraints applied at the end place the
        /// scroll area above the apply button.
        /// </summary>
        protected override void CreateViewContent()
        {
            // Shared style for UrlLabel, the app rating label, AppRatingInfo and the iOS cleanup
            // message. Changing it affects all four.
            var labelStyle = new TextElementStyle
            {
                WidthMode = SizeMode.SW_MATCH_PARENT,
                Font = Fonts.LIGHT.WithSize(FontDimensions.XLARGE_FONT_SIZE),
                PaddingBottom = 10,
                TextColor = Color.BLACK,
                TextAlignment = TextAlignment.Left | TextAlignment.Center_Vertical,

            };

            // Style for the URL field. MaxCharacter caps the text at 140 characters, so an API URL
            // longer than that cannot be entered here.
            var editTextStyle = new EditTextElementStyle
            {
                Height = Dimensions.EDIT_TEXT_HEIGHT,
                KeyboardType = KeyboardType.Text,
                WidthMode = SizeMode.SW_MATCH_PARENT,
                BackgroundColor = Color.WHITE,
                TextColor = Colors.GrayDark,
                HintColor = Color.FromRGB(210, 210, 210),
                Font = Fonts.NORMAL.WithSize(FontDimensions.XLARGE_FONT_SIZE),
                MaxCharacter = 140,
                TextAlignment = TextAlignment.Center_Horizontal | TextAlignment.Center_Vertical,
                PaddingLeft = PaddingDimensions.SIDE_PADDING,
                PaddingRight = PaddingDimensions.SIDE_PADDING,
                PaddingTop = PaddingDimensions.TOP_PADDING,
                PaddingBottom = PaddingDimensions.BOTTOM_PADDING,
            };

            View.BackgroundColor = Colors.WhiteColor;

            ApplyChangesButton = new ButtonElement(ButtonStyle.Important)
            {
                MarginTop = MarginDimensions.BUTTON_MARGIN,
                MarginBottom = MarginDimensions.SMALL_MARGIN,
                Text = Strings.DevSettingsApplyChanges,
                WidthMode = SizeMode.SW_MATCH_PARENT,
                MarginLeft = MarginDimensions.MEDIUM_MARGIN,
                MarginRight = MarginDimensions.MEDIUM_MARGIN
            };
            // Added to View before the scroll element. The constraint set below, not this order,
            // decides where it ends up.
            View.AddChild(ApplyChangesButton);

            var scrollElement = new VerticalScrollElement
            {
                WidthMode = SizeMode.SW_MATCH_PARENT,
                HeightMode = SizeMode.SW_MATCH_PARENT
            };
            View.AddChild(scrollElement);

            // Height wraps its content, so the stack grows with every child, and the scroll
            // element scrolls once the stack is taller than the screen.
            Container = new UIElementStackContainer(ContainerStyle.LoginMainContainer)
            {
                Orientation = Orientation.Vertical,
                HeightMode = SizeMode.WRAP_CONTENT
            };
            scrollElement.AddChild(Container);

            Info = new TextElement
            {
                HeightMode = SizeMode.WRAP_CONTENT,
                WidthMode = SizeMode.SW_MATCH_PARENT,
                Font = Fonts.LIGHT.WithSize(DeviceUtils.IsTablet ?
                    FontDimensions.LARGE_FONT_SIZE : FontDimensions.MEDIUM_FONT_SIZE),
                MarginTop = MarginDimensions.SMALL_MARGIN
            };
            Container.AddChild(Info);

            UrlLabel = new TextElement(labelStyle)
            {
                MarginTop = MarginDimensions.MEDIUM_MARGIN,
                Text = Strings.DevSettingsApiBaseUrlLabel
            };
            Container.AddChild(UrlLabel);

            urlEditText = new EditTextElement(editTextStyle);
            Container.AddChild(urlEditText);
            // Registered as a responder so that the keyboard behavior set up in
            // InitializeKeyboardBehaviour includes the URL field.
            responders.Add(urlEditText);

            ChooseUrlFromListButton = new ButtonElement(ButtonStyle.WhiteBackground)
            {
                MarginTop = MarginDimensions.BUTTON_MARGIN,
                MarginBottom = MarginDimensions.MEDIUM_MARGIN,
                Text = Strings.DevSettingsChooseUrlButtonLabel
            };
            Container.AddChild(ChooseUrlFromListButton);

            MarketingCloudDeviceId = new TextElement
            {
                HeightMode = SizeMode.WRAP_CONTENT,
                WidthMode = SizeMode.SW_MATCH_PARENT,
                Font = Fonts.LIGHT.WithSize(DeviceUtils.IsTablet ?
                    FontDimensions.LARGE_FONT_SIZE : FontDimensions.MEDIUM_FONT_SIZE),
                MarginTop = MarginDimensions.SMALL_MARGIN
            };

            Container.AddChild(MarketingCloudDeviceId);

            HttpsEnabledToggle = new ToggleDescriptionComponent
            {
                Title = { Text = Strings.DevSettingsHttpsToggleTitle },
                Description = { Text = Strings.DevSettingsHttpsToggleDescription },
                MarginBottom = MarginDimensions.LARGE_MARGIN
            };
            Container.AddChild(HttpsEnabledToggle);

            AlertMessageEnabledToggle = new ToggleDescriptionComponent
            {
                Title = { Text = Strings.DevSettingsAlertToggleTitle },
                Description = { Text = Strings.DevSettingsAlertToggleDescription },
                MarginBottom = MarginDimensions.LARGE_MARGIN
            };
            Container.AddChild(AlertMessageEnabledToggle);

            // Added to Container at this point so that the force-feature controls appear between
            // the alert toggle and the ads toggles, even though they are filled in later.
            forceFeatureContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.SW_MATCH_PARENT,
                Orientation = Orientation.Vertical,
                HeightMode = SizeMode.WRAP_CONTENT,
                MarginBottom = MarginDimensions.LARGE_MARGIN
            };
            Container.AddChild(forceFeatureContainer);

            BannerAdsFastRefreshEnabledToggle = new ToggleDescriptionComponent
            {
                Title = { Text = "Banner Ads Fast Refresh" },
                Description =
                {
                    Text = "If enabled, banner ads will refresh at a much faster rate."
                }
            };
            Container.AddChild(BannerAdsFastRefreshEnabledToggle);

            DisablePrerollAdsDelayToggle = new ToggleDescriptionComponent
            {
                Title = { Text = "Disable Preroll Ads Delay" },
                Description =
                {
                    Text = "If enabled, there will not be delay between preroll ads"
                }
            };
            Container.AddChild(DisablePrerollAdsDelayToggle);
                
            DisableHoneymoonToggle = new ToggleDescriptionComponent
            {
                Title = { Text = "Disable Honeymoon"},
                Description =
                {
                    Text = "If enabled, there will not be a honeymoon"
                }
            };
            Container.AddChild(DisableHoneymoonToggle);

            ResetHoneymoonButton = new ButtonElement(ButtonStyle.WhiteBackground)
            {
                MarginTop = MarginDimensions.MEDIUM_MARGIN,
                MarginBottom = MarginDimensions.BUTTON_MARGIN,
                Text = "Reset Honeymoon Period",
                MarginLeft = MarginDimensions.MEDIUM_MARGIN,
                MarginRight = MarginDimensions.MEDIUM_MARGIN,
            };
            Container.AddChild(ResetHoneymoonButton);

            // Its place in the stack puts all override rows between the honeymoon reset button and
            // the app rating section.
            overrideContainer = new UIElementStackContainer
            {
                HeightMode = SizeMode.WRAP_CONTENT,
                WidthMode = SizeMode.SW_MATCH_PARENT,
                Distribution = Distribution.Center,
                Orientation = Orientation.Vertical
            };
            Container.AddChild(overrideContainer);

            var appRatingLabel = new TextElement(labelStyle)
            {
                MarginTop = MarginDimensions.LARGE_MARGIN,
                Text = Strings.DevSettingsAppRatingLabel
            };
            Container.AddChild(appRatingLabel);

            // Uses labelStyle but replaces its font with the device-dependent light font. It
            // starts with empty text and shows nothing until other code sets Text.
            AppRatingInfo = new TextElement(labelStyle)
            {
                HeightMode = SizeMode.WRAP_CONTENT,
                WidthMode = SizeMode.SW_MATCH_PARENT,
                Font = Fonts.LIGHT.WithSize(DeviceUtils.IsTablet ?
                    FontDimensions.LARGE_FONT_SIZE : FontDimensions.MEDIUM_FONT_SIZE),
                MarginTop = MarginDimensions.SMALL_MARGIN,
                Text = ""
            };
            Container.AddChild(AppRatingInfo);

            AppRatingSettingsToggle = new ToggleDescriptionComponent
            {
                Title = { Text = Strings.DevSettingsAppRatingSettings },
                Description = { Text = Strings.DevSettingsAppRatingSettingsToggleDescription },
                MarginTop = MarginDimensions.SMALL_MARGIN,
            };
            Container.AddChild(AppRatingSettingsToggle);

            AppRatingDisableDaysToggle = new ToggleDescriptionComponent
            {
                Title = { Text = Strings.DevSettingsAppRatingDisableDays },
                Description = { Text = Strings.DevSettingsAppRatingDisableDaysToggleDescription },
                MarginTop = MarginDimensions.SMALL_MARGIN,
            };
            Container.AddChild(AppRatingDisableDaysToggle);

            AppRatingDisableLaunchesToggle = new ToggleDescriptionComponent
            {
                Title = { Text = Strings.DevSettingsAppRatingDisableLaunches },
                Description = { Text = Strings.DevSettingsAppRatingDisableLaunchesToggleDescription },
                MarginTop = MarginDimensions.SMALL_MARGIN,
            };
            Container.AddChild(AppRatingDisableLaunchesToggle);

            AppRatingDisablePointsToggle = new ToggleDescriptionComponent
            {
                Title = { Text = Strings.DevSettingsAppRatingDisablePoints },
                Description = { Text = Strings.DevSettingsAppRatingDisablePointsToggleDescription },
                MarginTop = MarginDimensions.SMALL_MARGIN,
            };
            Container.AddChild(AppRatingDisablePointsToggle);

            ResetAppRatingButton = new ButtonElement(ButtonStyle.WhiteBackground)
            {
                MarginTop = MarginDimensions.SMALL_MARGIN,
                MarginBottom = MarginDimensions.MEDIUM_MARGIN,
                Text = Strings.DevSettingsResetAppRating,
            };
            Container.AddChild(ResetAppRatingButton);

            // This whole transaction cleanup block is created only on iOS. On other platforms the
            // block and CleanupTransactionsButton are missing from the stack.
            if (DeviceUtils.Platform == Platform.IOS)
            {
                var cleanupTransactionsTitleStyle = new TextElementStyle
                {
                    WidthMode = SizeMode.SW_MATCH_PARENT,
                    Font = Fonts.BOLD.WithSize(FontDimensions.XLARGE_FONT_SIZE),
                    PaddingTop = PaddingDimensions.TOP_PADDING,
                    MarginTop = MarginDimensions.SMALL_MARGIN,
                    PaddingBottom = PaddingDimensions.BOTTOM_PADDING,
                    TextColor = Color.BLACK,
                    TextAlignment = TextAlignment.Left | TextAlignment.Center_Vertical,
                    BackgroundColor = Color.LIGHT_GRAY,

                };

                var cleanupTransactionsTitle = new TextElement(cleanupTransactionsTitleStyle)
                {
                    Text = "Transaction Clean Up"
                };
                Container.AddChild(cleanupTransactionsTitle);

                var cleanupTransactionsMessage = new TextElement(labelStyle)
                {
                    Text = "If you get asked to enter your sandbox login information every time you launch the app, you can use this to clean up all the pending transactions",
                    MarginTop = MarginDimensions.MEDIUM_MARGIN
                };

                Container.AddChild(cleanupTransactionsMessage);

                CleanupTransactionsButton = new ButtonElement(ButtonStyle.Important)
                {
                    Text = "Clean Up Transactions",
                    WidthMode = SizeMode.SW_MATCH_PARENT,
                    MarginBottom = MarginDimensions.MEDIUM_MARGIN,
                    MarginLeft = MarginDimensions.MEDIUM_MARGIN,
                    MarginRight = MarginDimensions.MEDIUM_MARGIN,
                    MarginTop = MarginDimensions.MEDIUM_MARGIN,
                };
                Container.AddChild(CleanupTransactionsButton);
            }

            LogsButton = new ButtonElement(ButtonStyle.Important)
            {
                Text = Strings.DevSettingsLogsSettingsButtonLabel,
                WidthMode = SizeMode.SW_MATCH_PARENT,
                MarginBottom = MarginDimensions.SMALL_MARGIN
            };
            Container.AddChild(LogsButton);

            // Cloning copies the View's current constraints into the set before changes are made.
            // It has to run after every child has been added to View.
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(View);
            constraintSet.ConstrainHeight(scrollElement, -1);

            // The three connections form a vertical chain. The top of the scroll element is
            // anchored with TOP_PADDING. The bottom of the scroll element sits TOP_PADDING above
            // the apply button's top. The apply button's bottom is anchored with BOTTOM_PADDING.
            // As a result, the scroll area takes the space above the button.
            constraintSet
                .Connect(
                    scrollElement,
                    ConstraintSide.Top,
                    null,
                    ConstraintSide.Top,
                    PaddingDimensions.TOP_PADDING);

            constraintSet
                .Connect(
                    scrollElement,
                    ConstraintSide.Bottom,
                    ApplyChangesButton,
                    ConstraintSide.Top,
                    PaddingDimensions.TOP_PADDING);

            constraintSet
                .Connect(
                    ApplyChangesButton,
                    ConstraintSide.Bottom,
                    null,
                    ConstraintSide.Bottom,
                    PaddingDimensions.BOTTOM_PADDING);

            // Nothing set up on constraintSet has effect until this call, so every Connect and
            // Constrain call must come before it.
            constraintSet.ApplyTo(View);
        }

        /// <summary>
        /// Converts a feature state into an index in the item list built by SetupForceFeatures:
        /// Force_ON gives 0, Normal gives 1 and Force_OFF gives 2. Any other value falls back to 1,
        /// the Normal item.
        /// </summary>
        private static int GetCurrentForceFeaturePosition(ForceFeatureInfo forceFeatureInfo)
        {
            switch (forceFeatureInfo.ForceFeature.FeatureState)
            {
                case FeatureState.Normal:
                    return 1;
                case FeatureState.Force_ON:
                    return 0;
                case FeatureState.Force_OFF:
                    return 2;
                // Should never happen
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Creates one row for a single override property and appends it to the given container.
        /// The row shows the property's name, its current value and an enabled toggle, and it
        /// writes user edits back into the same data object.
        /// </summary>
        private void AddOverrideView(IUIElementContainer section, PropertyOverrideData data)
        {
            var overrideView = new PropertyOverrideView
            {
                WidthMode = SizeMode.SW_MATCH_PARENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                MarginTop = MarginDimensions.SMALL_MARGIN,
                MarginBottom = MarginDimensions.SMALL_MARGIN
            };
            // CreateView is called before the EditText, Title and Toggle members are read or
            // assigned.
            overrideView.CreateView();
            overrideView.EditText.Text = data.PropertyValue;
            overrideView.Title.Text = data.PropertyName;
            // The toggle and the text are filled from data before the change callbacks are
            // attached, so these initial assignments are not reported through the callbacks.
            overrideView.Toggle.Checked = data.Enabled;
            // The callback captures data. Switching the toggle sets Enabled on that object, and it
            // does not copy the value elsewhere.
            overrideView.Toggle.OnChange = enable => { data.Enabled = enable; };
            // Every text change overwrites PropertyValue with the field's full current text. An
            // empty field therefore stores an empty string.
            overrideView.EditText.SetAfterTextChanged(s => { data.PropertyValue = s; });
            // Pressing return in an override field raises DismissKeyboard for whichever handlers
            // are attached.
            overrideView.EditText.OnReturnAction = () => DismissKeyboard();

            section.AddChild(overrideView);
            // Registers the row's field for keyboard handling. It takes part only if
            // InitializeKeyboardBehaviour is called after this row is added.
            responders.Add(overrideView.EditText);
        }
    }
}
