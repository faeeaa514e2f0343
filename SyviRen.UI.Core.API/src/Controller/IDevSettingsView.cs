/*
 * Developer settings screen exposing controls to a controller: API URL editing with an HTTPS
 * toggle and apply button, a device id readout, app rating, honeymoon and ad toggles with reset
 * buttons, alert message and URL list options, and buttons for logs and transaction cleanup.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using SyviRen.Core.API.Override;
using SyviRen.Core.Implementation;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Component;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IDevSettingsView : IViewHolder
    {
        IUIElementContainer Container { get; }
        ITextElement Info { get; }
		IButtonElement ApplyChangesButton { get; }

		string ApiUrl { get; set; }
        IToggleDescriptionComponent HttpsEnabledToggle { get; }

        ITextElement MarketingCloudDeviceId { get; }

        ITextElement AppRatingInfo { get; }
        IButtonElement ResetAppRatingButton { get; }
        IToggleDescriptionComponent AppRatingSettingsToggle { get; }
        IToggleDescriptionComponent AppRatingDisableDaysToggle { get; }
        IToggleDescriptionComponent AppRatingDisablePointsToggle { get; }
        IToggleDescriptionComponent AppRatingDisableLaunchesToggle { get; }

        IButtonElement ResetHoneymoonButton { get; }
        IToggleDescriptionComponent DisableHoneymoonToggle { get; }
        
        IToggleDescriptionComponent DisablePrerollAdsDelayToggle { get; }
        IToggleDescriptionComponent BannerAdsFastRefreshEnabledToggle { get; }

        IToggleDescriptionComponent AlertMessageEnabledToggle { get; }
        IButtonElement ChooseUrlFromListButton { get; }
        
        IButtonElement LogsButton { get; }
        IButtonElement CleanupTransactionsButton { get; }

        /// <summary>
        /// Builds the force-feature controls from the given list; resetForceFeatures is the
        /// callback used to reset them.
        /// </summary>
        void SetupForceFeatures(List<ForceFeatureInfo> forceFeatureInfos, Action resetForceFeatures);
        /// <summary>
        /// Shows the data overrides, keyed by string name.
        /// </summary>
        void SetOverrideData(ImmutableDictionary<string,DataOverride> overrideDictionary);

        /// <summary>
        /// DismissKeyboard is raised by the view; InitializeKeyboardBehaviour supplies the keyboard
        /// behavior it uses.
        /// </summary>
        event Action DismissKeyboard;
        void InitializeKeyboardBehaviour(KeyboardBaseBehavior keyboardBehavior);
    }
}
