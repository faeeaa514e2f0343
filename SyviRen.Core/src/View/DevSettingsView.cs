/*
 * Builds a developer settings screen: an apply-changes button held at the bottom and, above it, a
 * vertical scroller holding API URL editing, feature toggles, force-feature selectors, data
 * override rows, app rating controls and, on iOS only, a transaction cleanup section.
 * CreateViewContent builds the fixed layout and the containers. SetupForceFeatures,
 * SetOverrideData, InitializeKeyboardBehaviour and ApiUrl all depend on those containers and
 * fields, so CreateViewContent must have run first. Controls are exposed as properties so other
 * code can read and wire them. Override rows write edits straight back into the
 * PropertyOverrideData objects they were built from. Every editable text field is collected in
 * responders for the keyboard behavior.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using SyviRen.Core.Component;
using SyviRen.Core.Controller;
using SyviRen.Core.Features;
using SyviRen.Core.Override;
using SyviRen.Core.Resources;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement.Component;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.View
{
    public class DevSettingsView : LoadView, IDevSettingsView
    {
        /// <summary>
        /// Holds one segmented control per force feature, followed by a reset button. It stays
        /// empty until SetupForceFeatures fills it, and that method rebuilds it from scratch on
        /// each call.
        /// </summary>
        private UIElementStackContainer forceFeatureContainer;
        /// <summary>
        /// Receives one PropertyOverrideView row per property override. SetOverrideData appends
        /// rows without clearing the container first, so each call adds another full set.
        /// </summary>
        private UIElementStackContainer overrideContainer;

        /// <summary>
        /// Editable fields in the order they were added: the URL field first, then each override
        /// row's edit text. InitializeKeyboardBehaviour hands the keyboard behavior a copy of this
        /// list.
        /// </summary>
        private readonly IList<IUIElement> responders = new List<IUIElement>();
        private EditTextElement urlEditText;

        public IToggleDescriptionComponent AlertMessageEnabledToggle { get; private set; }

        /// <summary>
        /// Reads and writes the URL edit field directly, so it is usable only once
        /// CreateViewContent has created urlEditText.
        /// </summary>
        public string ApiUrl
        {
            get => urlEditText.Text;
            set => urlEditText.Text = value;
        }

        public IButtonElement ApplyChangesButton { get; private set; }
        public IToggleDescriptionComponent AppRatingDisableDaysToggle { get; private set; }
        public IToggleDescriptionComponent AppRatingDisableLaunchesToggle { get; private set; }
        public IToggleDescriptionComponent AppRatingDisablePointsToggle { get; private set; }
        public ITextElement AppRatingInfo { get; private set; }
        public IToggleDescriptionComponent AppRatingSettingsToggle { get; private set; }
        public IToggleDescriptionComponent BannerAdsFastRefreshEnabledToggle { get; private set; }
        public IButtonElement ChooseUrlFromListButton { get; private set; }
        public IButtonElement CleanupTransactionsButton { get; private set; }
        public IUIElementContainer Container { get; private set; }
        public IToggleDescriptionComponent DisableHoneymoonToggle { get; private set; }
        public IToggleDescriptionComponent DisablePrerollAdsDelayToggle { get; private set; }
        public IToggleDescriptionComponent HttpsEnabledToggle { get; private set; }
        public ITextElement Info { get; private set; }
        public IButtonElement LogsButton { get; private set; }
        public ITextElement MarketingCloudDeviceId { get; private set; }
        public IButtonElement ResetAppRatingButton { get; private set; }

        public IButtonElement ResetHoneymoonButton { get; private set; }
        public ITextElement UrlLabel { get; private set; }

        protected override ILoadingBehaviourStyle LoaderStyle { get; } =
            LoadingStyle.WhiteLoaderOnBlackBackground;

        /// <summary>
        /// Starts with an empty handler so override rows can invoke it on return without a null
        /// check, even when nothing has subscribed.
        /// </summary>
        public event Action DismissKeyboard = () => { };

        /// <summary>
        /// ToArray takes a snapshot of responders, so any field added afterwards is not passed to
        /// the keyboard behavior. For override edit texts to be included, call this after
        /// SetOverrideData.
        /// </summary>
        public void InitializeKeyboardBehaviour(KeyboardBaseBehavior keyboardBehavior)
        {
            keyboardBehavior.Initialize(View, responders.ToArray());
        }

        /// <summary>
        /// Flattens the two-level structure: every property of every data override becomes one row.
        /// The keys of both dictionaries are ignored, and rows appear in the dictionaries'
        /// enumeration order.
        /// </summary>
        public void SetOverrideData(ImmutableDictionary<string, DataOverride> overrideDictionary)
        {
            foreach (var dataOverride in overrideDictionary.Values)
            {
                foreach (var propertyOverride in dataOverride.Properties.Values)
                {
                    AddOverrideView(overrideContainer, propertyOverride);
                }
            }
        }

        public void SetupForceFeatures(List<ForceFeatureInfo> forceFeatureInfos,
            Action resetForceFeatures)
        {
            // Clearing first, including the previous reset button, means repeated calls replace
            // the selectors instead of stacking them.
            forceFeatureContainer.RemoveAllChild();

            foreach (var forceFeatureInfo in forceFeatureInfos)
            {
                // The three items are listed as Force ON, Normal and Force OFF, at indexes 0, 1
                // and 2. GetCurrentForceFeaturePosition returns indexes in this same order, so
                // both must change together.
                var forceOnItem = new SegmentedControlItem
                {
                    Title = "Force ON",
                    Description = forceFeatureInfo.FeatureDescription,
                    Enabled = true,
                    OnSelectedAction = () =>
                        forceFeatureInfo.OnChangeAction(FeatureState.ForceON)
                };

                // The middle title shows the server-side value: ServerValue true gives "Normal
                // (ON)" and false gives "Normal (OFF)".
                var normalOnItem = new SegmentedControlItem
                {
                    Title = $"Normal ({(forceFeatureInfo.ServerValue ? "ON" : "OFF")})",
                    Description = forceFeatureInfo.FeatureDescription,
                    Enabled = true,
                    OnSelectedAction = () =>
                        forceFeatureInfo.OnChangeAction(FeatureState.Default)
                };

                var forceOffItem = new SegmentedControlItem
                {
                    Title = "Force OFF",
                    Description = forceFeatureInfo.FeatureDescription,
                    Enabled = true,
                    OnSelectedAction = () =>
                        forceFeatureInfo.OnChangeAction(FeatureState.ForceOFF)
                };

                // List order sets the segment index used for the initial selection.
                List<SegmentedControlItem> items = new List<SegmentedControlItem>(3)
                {
                    forceOnItem, normalOnItem, forceOffItem
                };

                var segmentedControl = new SegmentedControlElement
                {
                    WidthMode = SizeMode.MatchParent,
                    HeightMode = SizeMode.Wrap,
                    MarginBottom = MarginDimensions.SMALL_MARGIN
                };

                // The control's title is the Feature enum's name via ToString. The third argument
                // selects the segment that matches the stored state.
                segmentedControl.SetupSegmentedControl(forceFeatureInfo.ForceFeature.Feature.ToString(), items,
                    GetCurrentForceFeaturePosition(forceFeatureInfo));

                forceFeatureContainer.AddChild(segmentedControl);
            }

            // Added after the loop, so the reset button is always the last child, even when the
            // list is empty and it is the only child.
            var resetDevSettingButton = new ButtonElement(ButtonStyle.WhiteBackground)
            {
                MarginTop = MarginDimensions.BUTTON_MARGIN,
                MarginBottom = MarginDimensions.MEDIUM_MARGIN,
                Text = "Reset Features"
            };
            forceFeatureContainer.AddChild(resetDevSettingButton);
            resetDevSettingButton.SetClickAction(resetForceFeatures, true);
        }

        /// <summary>
        /// Builds the static layout. Children added to Container stack vertically in the order of
        /// their AddChild calls, so the call order here is the on-screen order.
        /// </summary>
        protected override void CreateViewContent()
        {
            // Shared by UrlLabel, the app rating title, AppRatingInfo and the iOS transaction
            // explanation. Elements that set Font or margins in their initializer override the
            // style for that element only.
            var infoTextStyle = new TextElementStyle
            {
                WidthMode = SizeMode.MatchParent,
                Font = Fonts.LIGHT.WithSize(FontDimensions.XLARGE_FONT_SIZE),
                PaddingBottom = 10,
                TextColor = Cyrodor.UI.Core.API.Graphic.Color.BLACK,
                TextAlignment = TextAlignment.Center
            };

            // Used only by the URL field. MaxCharacter 140 caps how long a typed API URL can be.
            var editTextStyle = new EditTextElementStyle
            {
                Height = Dimensions.EDIT_TEXT_HEIGHT,
                KeyboardType = KeyboardType.Text,
                WidthMode = SizeMode.MatchParent,
                BackgroundColor = Cyrodor.UI.Core.API.Graphic.Color.WHITE,
                TextColor = Colors.GrayDark,
                HintColor = Cyrodor.UI.Core.API.Graphic.Color.FromRGB(210, 210, 210),
                Font = Fonts.NORMAL.WithSize(FontDimensions.XLARGE_FONT_SIZE),
                MaxCharacter = 140,
                TextAlignment = TextAlignment.Right,
                PaddingLeft = PaddingDimensions.SIDE_PADDING,
                PaddingRight = PaddingDimensions.SIDE_PADDING,
                PaddingTop = PaddingDimensions.TOP_PADDING,
                PaddingBottom = PaddingDimensions.BOTTOM_PADDING
            };

            View.BackgroundColor = Colors.WhiteColor;

            ApplyChangesButton = new ButtonElement(ButtonStyle.Important)
            {
                MarginTop = MarginDimensions.BUTTON_MARGIN,
                MarginBottom = MarginDimensions.SMALL_MARGIN,
                Text = Strings.DevSettingsApplyChanges,
                WidthMode = SizeMode.MatchParent,
                MarginLeft = MarginDimensions.MEDIUM_MARGIN,
                MarginRight = MarginDimensions.MEDIUM_MARGIN
            };

            // Added to View rather than the scroller, so it stays outside the scrolling list. The
            // constraints below anchor it at the bottom.
            View.AddChild(ApplyChangesButton);

            var scroller = new VerticalScrollElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent
            };

            View.AddChild(scroller);

            Container = new UIElementStackContainer(ContainerStyle.LoginMainContainer)
            {
                Orientation = Orientation.Vertical,
                HeightMode = SizeMode.Wrap
            };

            scroller.AddChild(Container);

            // Created with no text. The text is set through the Info property by whoever drives
            // this view.
            Info = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                Font = Fonts.LIGHT.WithSize(DeviceUtils.IsTablet
                    ? FontDimensions.LARGE_FONT_SIZE
                    : FontDimensions.MEDIUM_FONT_SIZE),
                MarginTop = MarginDimensions.SMALL_MARGIN
            };

            Container.AddChild(Info);

            UrlLabel = new TextElement(infoTextStyle)
            {
                MarginTop = MarginDimensions.MEDIUM_MARGIN,
                Text = Strings.DevSettingsApiBaseUrlLabel
            };
            Container.AddChild(UrlLabel);

            urlEditText = new EditTextElement(editTextStyle);
            Container.AddChild(urlEditText);

            // The URL field is the first responder in keyboard navigation order.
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
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                Font = Fonts.LIGHT.WithSize(DeviceUtils.IsTablet
                    ? FontDimensions.LARGE_FONT_SIZE
                    : FontDimensions.MEDIUM_FONT_SIZE),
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
            
              // Only a placeholder at this point: segmented controls are added by
              // SetupForceFeatures. Its position between the alert toggle and the ads toggles
              // fixes where the selectors appear.
              forceFeatureContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.MatchParent, Orientation = Orientation.Vertical, HeightMode = SizeMode.Wrap,
                MarginBottom = MarginDimensions.LARGE_MARGIN
            };
            Container.AddChild(forceFeatureContainer);

            BannerAdsFastRefreshEnabledToggle = new ToggleDescriptionComponent
            {
                Title = { Text = "Banner Ads Fast Refresh" },
                Description = { Text = "If enabled, banner ads will refresh at a much faster rate." }
            };
            // this. is redundant here; the same property is assigned just above.
            Container.AddChild(this.BannerAdsFastRefreshEnabledToggle);

            DisablePrerollAdsDelayToggle = new ToggleDescriptionComponent
            {
                Title = { Text = "Disable Preroll Ads Delay" },
                Description = { Text = "If enabled, there will not be delay between preroll ads" }
            };
            Container.AddChild(DisablePrerollAdsDelayToggle);

            DisableHoneymoonToggle = new ToggleDescriptionComponent
            {
                Title = { Text = "Disable Honeymoon" },
                Description = { Text = "If enabled, there will not be a honeymoon" }
            };
            Container.AddChild(DisableHoneymoonToggle);

            ResetHoneymoonButton = new ButtonElement(ButtonStyle.WhiteBackground)
            {
                MarginTop = MarginDimensions.MEDIUM_MARGIN,
                MarginBottom = MarginDimensions.BUTTON_MARGIN,
                Text = "Reset Honeymoon Period",
                MarginLeft = MarginDimensions.MEDIUM_MARGIN,
                MarginRight = MarginDimensions.MEDIUM_MARGIN
            };
            Container.AddChild(ResetHoneymoonButton);
            
            // Placed between the honeymoon reset button and the app rating section, so override
            // rows from SetOverrideData appear there.
            overrideContainer = new UIElementStackContainer
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                Distribution = Distribution.EqualSpacing,
                Orientation = Orientation.Vertical
            };
            Container.AddChild(overrideContainer);

            var appRatingInfoTitle = new TextElement(infoTextStyle)
            {
                MarginTop = MarginDimensions.LARGE_MARGIN, Text = Strings.DevSettingsAppRatingLabel
            };
            Container.AddChild(appRatingInfoTitle);

            // Starts from infoTextStyle, but the initializer swaps in a smaller light font chosen
            // by device type, larger on tablets. Text starts empty.
            AppRatingInfo = new TextElement(infoTextStyle)
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                Font = Fonts.LIGHT.WithSize(DeviceUtils.IsTablet
                    ? FontDimensions.LARGE_FONT_SIZE
                    : FontDimensions.MEDIUM_FONT_SIZE),
                MarginTop = MarginDimensions.SMALL_MARGIN,
                Text = ""
            };

            Container.AddChild(AppRatingInfo);


            AppRatingSettingsToggle = new ToggleDescriptionComponent
            {
                Title = { Text = Strings.DevSettingsAppRatingSettings },
                Description = { Text = Strings.DevSettingsAppRatingSettingsToggleDescription },
                MarginTop = MarginDimensions.SMALL_MARGIN
            };

            Container.AddChild(AppRatingSettingsToggle);

            AppRatingDisableDaysToggle = new ToggleDescriptionComponent
            {
                Title = { Text = Strings.DevSettingsAppRatingDisableDays },
                Description = { Text = Strings.DevSettingsAppRatingDisableDaysToggleDescription },                MarginTop = MarginDimensions.SMALL_MARGIN
            };

            Container.AddChild(AppRatingDisableDaysToggle);

            AppRatingDisableLaunchesToggle = new ToggleDescriptionComponent
            {
                Title = { Text = Strings.DevSettingsAppRatingDisableLaunches },
                Description = { Text = Strings.DevSettingsAppRatingDisableLaunchesToggleDescription },
                MarginTop = MarginDimensions.SMALL_MARGIN
            };

            Container.AddChild(AppRatingDisableLaunchesToggle);

            AppRatingDisablePointsToggle = new ToggleDescriptionComponent
            {
                Title = { Text = Strings.DevSettingsAppRatingDisablePoints },
                Description = { Text = Strings.DevSettingsAppRatingDisablePointsToggleDescription },
                MarginTop = MarginDimensions.SMALL_MARGIN
            };

            Container.AddChild(AppRatingDisablePointsToggle);

            ResetAppRatingButton = new ButtonElement(ButtonStyle.WhiteBackground)
            {
                MarginTop = MarginDimensions.SMALL_MARGIN,
                MarginBottom = MarginDimensions.MEDIUM_MARGIN,
                Text = Strings.DevSettingsResetAppRating
            };

            Container.AddChild(ResetAppRatingButton);

            

            // The transaction cleanup section is built only on iOS. On other platforms
            // CleanupTransactionsButton stays null, so code wiring its click must check for that.
            if (DeviceUtils.Platform == Platform.IOS)
            {
                var transactionCleanLabelStyle = new TextElementStyle
                {
                    WidthMode = SizeMode.MatchParent,
                    Font = Fonts.BOLD.WithSize(FontDimensions.XLARGE_FONT_SIZE),
                    PaddingTop = PaddingDimensions.TOP_PADDING,
                    MarginTop = MarginDimensions.SMALL_MARGIN,
                    PaddingBottom = PaddingDimensions.BOTTOM_PADDING,
                    TextColor = Cyrodor.UI.Core.API.Graphic.Color.BLACK,
                    TextAlignment = TextAlignment.Center,
                    BackgroundColor = Cyrodor.UI.Core.API.Graphic.Color.LIGHT_GRAY
                };

                var transactionCleanLabel = new TextElement(transactionCleanLabelStyle)
                {
                    Text = "Transaction Clean Up"
                };

                Container.AddChild(transactionCleanLabel);

                var transactionCleanInfoTextElement = new TextElement(infoTextStyle)
                {
                    Text
                        = "If you get asked to enter your sandbox login information every time you launch the app, you can use this to clean up all the pending transactions",
                    MarginTop = MarginDimensions.MEDIUM_MARGIN
                };
                Container.AddChild(transactionCleanInfoTextElement);

                CleanupTransactionsButton = new ButtonElement(ButtonStyle.Important)
                {
                    Text = "Clean Up Transactions",
                    WidthMode = SizeMode.MatchParent,
                    MarginBottom = MarginDimensions.MEDIUM_MARGIN,
                    MarginLeft = MarginDimensions.MEDIUM_MARGIN,
                    MarginRight = MarginDimensions.MEDIUM_MARGIN,
                    MarginTop = MarginDimensions.MEDIUM_MARGIN
                };

                Container.AddChild(CleanupTransactionsButton);
            }

            // Last child of the container, so the logs button sits at the end of the scrolling
            // content.
            LogsButton = new ButtonElement(ButtonStyle.Important)
            {
                Text = Strings.DevSettingsLogsSettingsButtonLabel,
                WidthMode = SizeMode.MatchParent,
                MarginBottom = MarginDimensions.SMALL_MARGIN
            };

            Container.AddChild(LogsButton);

            // Starts from the View's current constraints and then adjusts the scroller and the
            // apply button.
            var constraintSet = new SCConstraintSet();

            constraintSet.Clone(View);

            constraintSet.ConstrainHeight(scroller, -1);
            constraintSet.Connect(scroller, ConstraintSide.Top, null, ConstraintSide.Top,
                PaddingDimensions.TOP_PADDING);
            // The scroller's bottom is tied to the apply button's top. The list therefore ends
            // just above the button, and the button stays in place while the content scrolls.
            constraintSet.Connect(scroller, ConstraintSide.Bottom, ApplyChangesButton, ConstraintSide.Top,
                PaddingDimensions.TOP_PADDING);
            constraintSet.Connect(ApplyChangesButton, ConstraintSide.Bottom, null, ConstraintSide.Bottom,
                PaddingDimensions.BOTTOM_PADDING);

            // Nothing takes effect until ApplyTo, so every Connect call must come before this
            // line.
            constraintSet.ApplyTo(View);
        }

        /// <summary>
        /// Maps the stored feature state to the segment index built in SetupForceFeatures. For
        /// example, ForceOFF gives 2, the Force OFF segment. Default and any unlisted state both
        /// fall back to 1, the Normal segment.
        /// </summary>
        private static int GetCurrentForceFeaturePosition(ForceFeatureInfo forceFeatureInfo)
        {
            switch (forceFeatureInfo.ForceFeature.FeatureState)
            {
                case FeatureState.Default:
                    return 1;
                case FeatureState.ForceON:
                    return 0;
                case FeatureState.ForceOFF:
                    return 2;
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Builds one editable override row and adds it to section. The row's toggle and text field
        /// write their changes back into data.
        /// </summary>
        private void AddOverrideView(IUIElementContainer section, PropertyOverrideData data)
        {
            var propertyView = new PropertyOverrideView
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                MarginTop = MarginDimensions.SMALL_MARGIN,
                MarginBottom = MarginDimensions.SMALL_MARGIN
            };

            // CreateView is called before the row's EditText, Title and Toggle are used below.
            propertyView.CreateView();

            // The initial values are set before the change handlers are attached, so loading data
            // into the row does not run the write-back lambdas.
            propertyView.EditText.Text = data.PropertyValue;
            propertyView.Title.Text = data.PropertyName;
            propertyView.Toggle.Checked = data.Enabled;
            // Both handlers mutate data in place rather than a copy. Any holder of the same
            // PropertyOverrideData instance sees edits as soon as they are made.
            propertyView.Toggle.OnChange = enable => { data.Enabled = enable; };
            propertyView.EditText.SetAfterTextChanged(s => { data.PropertyValue = s; });
            // Pressing return in an override field raises DismissKeyboard for subscribers.
            propertyView.EditText.OnReturnAction = () =>
            {
                DismissKeyboard();
            };

            section.AddChild(propertyView);
            // Makes the row's field part of keyboard navigation. It reaches the keyboard behavior
            // only if InitializeKeyboardBehaviour runs after this.
            responders.Add(propertyView.EditText);
        }
    }
}
