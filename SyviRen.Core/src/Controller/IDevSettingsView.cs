/*
 * Declares the developer settings screen. Read-only toggles, buttons and text elements let a
 * controller wire up each option, and ApiUrl is read and written as a plain string. Through
 * methods the controller supplies a keyboard behaviour, the current data overrides keyed by
 * string, and the forced-feature list together with a reset callback. DismissKeyboard lets the
 * view ask its owner to hide the keyboard.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using SyviRen.Core.Features;
using SyviRen.Core.Override;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.UIElement.Component;
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Controller
{
    public interface IDevSettingsView : IViewHolder
    {
        IToggleDescriptionComponent AlertMessageEnabledToggle { get; }
        IButtonElement ApplyChangesButton { get; }
        IToggleDescriptionComponent AppRatingDisableDaysToggle { get; }
        IToggleDescriptionComponent AppRatingDisableLaunchesToggle { get; }
        IToggleDescriptionComponent AppRatingDisablePointsToggle { get; }
        ITextElement AppRatingInfo { get; }
        IToggleDescriptionComponent AppRatingSettingsToggle { get; }
        IToggleDescriptionComponent BannerAdsFastRefreshEnabledToggle { get; }
        IButtonElement ChooseUrlFromListButton { get; }
        IButtonElement CleanupTransactionsButton { get; }
        IUIElementContainer Container { get; }
        IToggleDescriptionComponent DisableHoneymoonToggle { get; }
        IToggleDescriptionComponent DisablePrerollAdsDelayToggle { get; }
        IToggleDescriptionComponent HttpsEnabledToggle { get; }
        ITextElement Info { get; }
        IButtonElement LogsButton { get; }
        ITextElement MarketingCloudDeviceId { get; }
        IButtonElement ResetAppRatingButton { get; }
        IButtonElement ResetHoneymoonButton { get; }
        /// <summary>
        /// ApiUrl is the only settable property here; every other member is an element the
        /// controller reads and configures.
        /// </summary>
        string ApiUrl { get; set; }

        event Action DismissKeyboard;

        void InitializeKeyboardBehaviour(KeyboardBaseBehavior keyboardBehavior);
        /// <summary>
        /// An ImmutableDictionary instance cannot change after it is passed, so the view holds a
        /// snapshot, and later override changes reach it only through another call.
        /// </summary>
        void SetOverrideData(ImmutableDictionary<string, DataOverride> overrideDictionary);
        /// <summary>
        /// The reset callback is an Action the view can invoke, so the view triggers the reset
        /// without knowing how it is carried out.
        /// </summary>
        void SetupForceFeatures(List<ForceFeatureInfo> forceFeatureInfos, Action resetForceFeatures);
    }
}
