/*
 * Backs a developer settings screen. OnCreate copies the app-rating flags and API base URL from
 * AppSettings into local fields and reads the override data. The screen then edits those locals,
 * and the ForceFeature objects in place. ApplyChanges compares the locals with the stored
 * settings, writes them back and stores them, then either restarts the app (logging off first if
 * logged on) or navigates back. Other flags, such as HTTPS and the ad toggles, write straight
 * through to AppSettings and take no part in that comparison. OnCreate must run before
 * ApplyChanges, which relies on the loaded locals and DataOverrideDictionary.
 */
namespace SyviRen.Core.Model
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using Communication.Galaxie;
    using Communication.Galaxie.Model;
    using SyviRen.Core.Accounts;
    using SyviRen.Core.Errors;
    using SyviRen.Core.Features;
    using SyviRen.Core.Navigation;
    using SyviRen.Core.Override;
    using SyviRen.Core.Settings;
    using SyviRen.Core.Setup;
    using Cyrodor.UI.Core.API.Utils;
    using Cyrodor.UI.Core.API.Dialog;
    using Cyrodor.UI.Core.API.Rating;
    using Cyrodor.UI.Core.API.Threading;
    using Account = SyviRen.Core.Accounts.Account;

    public class DevSettingsModel : LoadModel
    {
        private readonly IAccount account;
        private readonly IAccountManager accountManager;
        private readonly IAlertMessage alertMessage;
        private readonly IAppRatingService appRatingService;
        private readonly ICommandManager commandManager;
        private readonly IDeviceId deviceId;
        private readonly IDialogPresenter dialogPresenter;
        private readonly AppConfig appConfig;
        private readonly OverrideManager overrideManager;
        private readonly AppSettings settings;
        private readonly ITransactionCleaner transactionCleaner;
        /// <summary>
        /// Pending copies of settings values; they reach AppSettings only in ApplyChanges.
        /// </summary>
        private bool appRatingDebugAskLaterDelay;
        private bool appRatingDisableDays;
        private bool appRatingDisableLaunches;
        private bool appRatingDisablePoints;
        /// <summary>
        /// Set true by any force-feature edit or reset; ApplyChanges then treats the change as
        /// needing a restart.
        /// </summary>
        private bool forceFeatureChanged;
        private string localUrl;

        /// <summary>
        /// SelectUrlFromList picks from this list by index.
        /// </summary>
        public IImmutableList<string> ApiBaseUrlList { get; } = 
        ImmutableList.Create(
           "test-vip-api.backend.example/api/",
           "stage-vip-api.backend.example/api/",
           "vip-api.backend.example/api/",
           "preprod-vip-api.backend.example/api",
           "stagedep-vip-api.backend.example/api/",
           "dev01-vip-api.backend.example/api/",
           "dev02-vip-api.backend.example/api/");

        public DevSettingsModel(
            IUIThreadQueue uiThread,
            IAccount account,
            IAccountManager accountManager,
            IAlertMessage alertMessage,
            IAppRatingService appRatingService,
            ICommandManager commandManager,
            AppSettings settings,
            IDeviceId deviceId,
            IDialogPresenter dialogPresenter,
            ITransactionCleaner transactionCleaner,
            AppConfig appConfig,
            OverrideManager overrideManager) : base(uiThread)
        {
            this.account = InstanceHolder.Hold(account);
            this.accountManager = InstanceHolder.Hold(accountManager);
            this.alertMessage = InstanceHolder.Hold(alertMessage);
            this.appRatingService = InstanceHolder.Hold(appRatingService);
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.settings = InstanceHolder.Hold(settings);
            this.deviceId = InstanceHolder.Hold(deviceId);
            this.transactionCleaner = InstanceHolder.Hold(transactionCleaner);
            this.dialogPresenter = InstanceHolder.Hold(dialogPresenter);
            this.appConfig = InstanceHolder.Hold(appConfig);
            this.overrideManager = InstanceHolder.Hold(overrideManager);
        }

        /// <summary>
        /// Changes only the pending URL; settings.ApiBaseUrl is updated in ApplyChanges.
        /// </summary>
        public string ApiBaseUrlValue
        {
            get
            {
                return localUrl;
            }

            set
            {
                localUrl = value;
                NotifyPropertyChanged(nameof(ApiBaseUrlValue));
            }
        }

        /// <summary>
        /// This and the next three rating flags follow the same pattern: each edits a pending field
        /// and raises its own notification.
        /// </summary>
        public bool AppRatingDebugAskLaterDelay 
        {
            get
            {
                return appRatingDebugAskLaterDelay;
            }

            set
            {
                appRatingDebugAskLaterDelay = value;
                NotifyPropertyChanged(nameof(AppRatingDebugAskLaterDelay));
            }
        }

        public bool AppRatingDisableDays
        {
            get
            {
                return appRatingDisableDays;
            }

            set
            {
                appRatingDisableDays = value;
                NotifyPropertyChanged(nameof(AppRatingDisableDays));
            }
        }

        public bool AppRatingDisableLaunches
        {
            get
            {
                return appRatingDisableLaunches;
            }

            set
            {
                appRatingDisableLaunches = value;
                NotifyPropertyChanged(nameof(AppRatingDisableLaunches));
            }
        }

        public bool AppRatingDisablePoints
        {
            get
            {
                return appRatingDisablePoints;
            }

            set
            {
                appRatingDisablePoints = value;
                NotifyPropertyChanged(nameof(AppRatingDisablePoints));
            }
        }

        /// <summary>
        /// This and the similar flags below read and write AppSettings directly, with no
        /// notification and no part in ApplyChanges' restart decision. Without settings, the getter
        /// reports true and the setter is ignored.
        /// </summary>
        public bool BannerAdsFastRefreshEnabled
        {
            get => settings == null || settings.BannerAdsFastRefresh;
            set
            {
                if (settings != null)
                {
                    settings.BannerAdsFastRefresh = value;
                }
            }
        }

        public bool DisableHoneymoon
        {
            get => settings == null || settings.HoneymoonDisabled;
            set
            {
                if (settings != null)
                {
                    settings.HoneymoonDisabled = value;
                }
            }
        }
        
        public bool DisablePrerollAdsDelay
        {
            get => settings == null || settings.PrerollAdsDelayDisabled;
            set
            {
                if (settings != null)
                {
                    settings.PrerollAdsDelayDisabled = value;
                }
            }
        }

        /// <summary>
        /// Hands out the settings' own list, so changing an entry's FeatureState changes the stored
        /// object directly.
        /// </summary>
        public List<ForceFeature> ForceFeatures
        {
            get => settings?.ForceFeatures;
            set
            {
                if (settings != null)
                {
                    settings.ForceFeatures = value;
                }
            }
        }

        public bool HttpsEnabled
        {
            get => settings == null || settings.HttpsEnabled;
            set
            {
                if (settings != null)
                {
                    settings.HttpsEnabled = value;
                }
            }
        }

        /// <summary>
        /// Filled in OnCreate and handed to SaveOverrideData when changes are applied.
        /// </summary>
        public ImmutableDictionary<string,DataOverride> DataOverrideDictionary { get; private set; }

        public string Info { get; private set; }

        /// <summary>
        /// Passes straight through to the alert message service.
        /// </summary>
        public bool ShowAllAlertMessages
        {
            get => alertMessage.DisplayAllAlertMessage;
            set => alertMessage.DisplayAllAlertMessage = value;
        }

        public void ApplyChanges()
        {
            UIThread.Post(() =>
            {
                Status = LoadingStatus.Unsetted;

                // True when the URL, any force feature, or any of the rating flags differs from
                // the stored settings. Example: only AppRatingDisableDays toggled from false to
                // true makes the inner conjunction false, so the result is true and the app
                // restarts.
                var dataOverrideChanged = !(settings.ApiBaseUrl == localUrl
                                            && !forceFeatureChanged
                                            && settings.AppRatingDebugLaterDelay == appRatingDebugAskLaterDelay
                                            && settings.AppRatingDisableDays == appRatingDisableDays
                                            && settings.AppRatingDisableLaunches == appRatingDisableLaunches);
                dataOverrideChanged |= (settings.AppRatingDisablePoints != appRatingDisablePoints);
                // The non-short-circuit |= makes SaveOverrideData run on every apply, even when a
                // change has already been found.
                dataOverrideChanged |= overrideManager.SaveOverrideData(DataOverrideDictionary);

                // Written only after the comparison; once these assignments run, the locals equal
                // the settings and no difference could be seen.
                settings.ApiBaseUrl = localUrl;
                settings.AppRatingDebugLaterDelay = appRatingDebugAskLaterDelay;
                settings.AppRatingDisableDays = appRatingDisableDays;
                settings.AppRatingDisableLaunches = appRatingDisableLaunches;
                settings.AppRatingDisablePoints = appRatingDisablePoints;
                settings.StoreSettings();

                if (dataOverrideChanged)
                {
                    // When logged on, the log-off runs first. OnAlways restarts the app whether
                    // the log-off succeeds or fails.
                    if (account.LogOnType != LogOnType.None)
                    {
                        Promise<CyrodorVoid, Error> logOffPromise = accountManager.LogOff();
                        logOffPromise.OnAlways += () => commandManager.RestartApp();
                    }
                    else
                    {
                        commandManager.RestartApp();
                    }
                }
                else
                {
                    // Nothing that needs a restart, so just leave the screen.
                    commandManager.NavigateBack();
                }
            } );
        }

        public void CleanupTransactions()
        {
            // A confirmation the user must answer, since it cannot be dismissed. Only Yes cleans
            // the transactions; No has no action.
            dialogPresenter.Show(new StyledDialogBuilder()
            .SetTitle("Are you sure?")
            .SetMessage("This will clean up all the pending transactions on the device.")
            .AddButton(new DialogButton(Cyrodor.UI.Core.Resources.CyrodorStrings.Yes, DialogButtonStyle.Normal, () =>
            {
                transactionCleaner.CleanTransactions();
            }))
            .AddButton(new DialogButton(Cyrodor.UI.Core.Resources.CyrodorStrings.No, DialogButtonStyle.Cancel, null))
            .SetIsDismissible(false)
            .Build());
        }

        public void NavigateToLogsSettings()
        {
            commandManager.NavigateToLogsSettings();
        }

        public override void OnCreate()
        {
            base.OnCreate();
            // Assigned before GetDataOverride is called; the single entry maps "adConfigOverride"
            // to the app's current ads config.
            overrideManager.DataToBeOverriden = new Dictionary<string, object> { { "adConfigOverride", appConfig.ApplicationConfig.AdsConfig } }.ToImmutableDictionary();
            DataOverrideDictionary = overrideManager.GetDataOverride();

            Info = "Device Id: " + deviceId.GetId();
            // Fields are set directly, not through the properties, so loading raises no change
            // notifications.
            appRatingDebugAskLaterDelay = settings.AppRatingDebugLaterDelay;
            appRatingDisableDays = settings.AppRatingDisableDays;
            appRatingDisableLaunches = settings.AppRatingDisableLaunches;
            appRatingDisablePoints = settings.AppRatingDisablePoints;
            localUrl = settings.ApiBaseUrl;
        }

        /// <summary>
        /// The app rating counters as the developer screen shows them.
        /// </summary>
        public string GetAppRatingPointsText()
        {
            var info = appRatingService.GetAppRatingInfo();
            // Days are truncated by the int cast, e.g. 2.9 days since first launch shows as 2.
            return $"Points: {info.NumberOfPoints}, launches: {info.NumberOfLaunches}, days since first launch: {(int)info.ElapsedSinceFirstLaunch.TotalDays}, attempts: {info.NumberOfAttempts}";
        }

        public void ResetAppRating()
        {
            // Puts the rating service counters back to their start values, with DateTime.MinValue
            // as the first-launch time.
            appRatingService.SetDontAskAgain(false);
            appRatingService.SetFirstLaunch(DateTime.MinValue);
            appRatingService.SetNumberOfLaunch(0);
            appRatingService.SetPoints(0);

            settings.StoreAppRatingInfos("");
        }

        public void ResetHoneymoon()
        {
            ((Account)account).ResetHoneymoon();
        }

        public void SelectUrlFromList(int position)
        {
            // An index outside the list throws; the setter raises the ApiBaseUrlValue
            // notification.
            ApiBaseUrlValue = ApiBaseUrlList[position];
        }

        public List<ForceFeatureInfo> GetForceFeatureInfos()
        {
            var forceFeatureInfos = new List<ForceFeatureInfo>();
            foreach (var forceFeature in ForceFeatures)
            {
                // ServerValue tells whether the account's server-side features include this one.
                // Each callback captures its own forceFeature, so a toggle changes only that
                // entry.
                var forceFeatureInfo = new ForceFeatureInfo
                {
                    ForceFeature = forceFeature,
                    ServerValue = account.Features.Contains(forceFeature.Feature),
                    FeatureDescription = AppSettings.GetFeatureDescription(forceFeature.Feature),
                    OnChangeAction = (featureState) =>
                    {
                        OnFeatureChange(forceFeature, featureState);
                    }
                };

                forceFeatureInfos.Add(forceFeatureInfo);
            }
            return forceFeatureInfos;
        }

        private void OnFeatureChange(ForceFeature forceFeature, FeatureState featureState)
        {
            // Changes the shared object in place and marks that a restart is needed.
            forceFeature.FeatureState = featureState;
            forceFeatureChanged = true;
        }

        public void ResetForceFeatures()
        {
            foreach (var forceFeature in ForceFeatures)
            {
                // Every feature goes back to Default and the flag is set even if none was changed,
                // so applying afterwards restarts the app.
                forceFeature.FeatureState = FeatureState.Default;
            }
            forceFeatureChanged = true;
        }
    }
}
