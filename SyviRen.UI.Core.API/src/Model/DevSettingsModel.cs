/*
 * Backs a developer settings screen. The API base URL and four app-rating flags are staged in
 * local fields that OnCreate loads, and they reach AppSettings only when ApplyChanges runs. Other
 * options (the ad and HTTPS switches, force features and alert display) write straight through to
 * their service. OnCreate must run before ApplyChanges, because it registers the data to override
 * and fills DataOverrideDictionary and the staged fields. ApplyChanges compares the staged values
 * with the stored ones and saves them, then either restarts the app (logging off first when signed
 * in) or navigates back.
 */
using System;
using System.Collections.Generic;
using SyviRen.Core.API;
using SyviRen.Core.API.Model;
using SyviRen.Core.API.Override;
using SyviRen.Core.Implementation;
using SyviRen.Core.MarketingCloud.Implementation;
using SyviRen.Core.Setup;
using SyviRen.UI.Core.API.Model.Chromecast;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Navigation;
using Cyrodor.UI.Core.API.Rating;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.Implementation;
using System.Collections.Immutable;
using SyviRen.UI.Core.API.Caching;
using SyviRen.UI.Core.API.DeepLink;
using SyviRen.UI.Core.API.Navigation;
using SyviRen.UI.Core.Implementation.Caching;
using Cyrodor.Chromecast.Core.API;

namespace SyviRen.UI.Core.API.Model
{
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

        /// <summary>
        /// Choices for SelectUrlFromList, indexed 0 to 6; the chosen entry takes effect only after
        /// ApplyChanges.
        /// </summary>
        public IImmutableList<string> ApiBaseUrlList { get; } = ImmutableList.Create(
                "test-vip-api.service.example/api/",
                "stage-vip-api.service.example/api/",
                "vip-api.service.example/api/",
                "preprod-vip-api.service.example/api",
                "stagedep-vip-api.service.example/api/",
                "dev01-vip-api.service.example/api/",
                "dev02-vip-api.service.example/api/");

        private readonly AppSettings settings;
        private readonly ITransactionCleaner transactionCleaner;
        /// <summary>
        /// Staged copies of the app-rating settings, loaded in OnCreate and written back only by
        /// ApplyChanges; leaving the screen without applying discards them.
        /// </summary>
        private bool appRatingDebugAskLaterDelay;
        private bool appRatingDisableDays;
        private bool appRatingDisableLaunches;
        private bool appRatingDisablePoints;
        /// <summary>
        /// Set by any force-feature edit or reset and never cleared here, so every later
        /// ApplyChanges on this instance restarts the app.
        /// </summary>
        private bool forceFeatureChanged;
        /// <summary>
        /// Staged API base URL, exposed through ApiBaseUrlValue.
        /// </summary>
        private string localUrl;
        private readonly OverrideManager overrideManager;
        public string ApiBaseUrlValue
        {
            get => localUrl;
            set
            {
                localUrl = value;
                NotifyPropertyChanged();
            }
        }

        public bool AppRatingDebugAskLaterDelay
        {
            get => appRatingDebugAskLaterDelay;
            set
            {
                appRatingDebugAskLaterDelay = value;
                NotifyPropertyChanged();
            }
        }

        public bool AppRatingDisableDays
        {
            get => appRatingDisableDays;
            set
            {
                appRatingDisableDays = value;
                NotifyPropertyChanged();
            }
        }

        public bool AppRatingDisableLaunches
        {
            get => appRatingDisableLaunches;
            set
            {
                appRatingDisableLaunches = value;
                NotifyPropertyChanged();
            }
        }

        public bool AppRatingDisablePoints
        {
            get => appRatingDisablePoints;
            set
            {
                appRatingDisablePoints = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// This and the following boolean switches write straight to settings instead of a staged
        /// field, so they never make ApplyChanges restart; with no settings the getter reports true
        /// and the setter does nothing.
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
        /// Returns the live list held by settings, so edits to its items change settings directly;
        /// null when settings is null.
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

        public ImmutableDictionary<string, DataOverride> DataOverrideDictionary { get; private set; }
        public string Info { get; private set; }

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
            ITransactionCleaner transactionCleaner, AppConfig appConfig, OverrideManager overrideManager
            ) : base(uiThread)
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
        /// Builds a five-line summary from the rating service. For example, 30 points, 2 launches
        /// and 49.9 hours since first launch give "Points: 30/75", "Launches: 2/5" and a time line
        /// starting "Time (h): 49/", because both hour totals are truncated to int.
        /// </summary>
        public string GetAppRatingPointsText()
        {
            var info = appRatingService.GetAppRatingInfo();
            return $"Points: {info.NumberOfPoints}/{75}\n"
                   + $"Launches: {info.NumberOfLaunches}/{5}\n"
                   + $"Time (h): {(int)info.ElapsedSinceFirstLaunch.TotalHours}/{(int)UIConstants.APP_RATING_MINIMUM_TIME_DELAY.TotalHours}\n"
                   + $"Attempts to show popup: {info.NumberOfAttempts}\n"
                   + $"DontAskAgain: {appRatingService.DontAskAgain}";
        }

        /// <summary>
        /// Passes straight through to the alert message service; it is not staged and ApplyChanges
        /// ignores it.
        /// </summary>
        public bool ShowAllAlertMessages
        {
            get => alertMessage.DisplayAllAlertMessage;
            set => alertMessage.DisplayAllAlertMessage = value;
        }

        /// <summary>
        /// Runs its whole body on the UI thread.
        /// </summary>
        public void ApplyChanges()
        {
            UIThread.Post(() =>
            {
                Status = LoadingStatus.Unsetted;
                // The comparison must happen before the assignments below; once settings holds the
                // staged values every difference vanishes, and a changed URL would no longer
                // trigger a restart.
                var needRestart = settings.ApiBaseUrl != localUrl ||
                                  forceFeatureChanged ||
                                  settings.AppRatingDebugLaterDelay != appRatingDebugAskLaterDelay ||
                                  settings.AppRatingDisableDays != appRatingDisableDays ||
                                  settings.AppRatingDisableLaunches != appRatingDisableLaunches ||
                                  settings.AppRatingDisablePoints != appRatingDisablePoints;

                // A true result from saving the overrides also forces a restart; the save runs
                // even when a restart is already needed.
                needRestart |= overrideManager.SaveOverrideData(DataOverrideDictionary);

                settings.ApiBaseUrl = localUrl;
                settings.AppRatingDebugLaterDelay = appRatingDebugAskLaterDelay;
                settings.AppRatingDisableDays = appRatingDisableDays;
                settings.AppRatingDisableLaunches = appRatingDisableLaunches;
                settings.AppRatingDisablePoints = appRatingDisablePoints;

                settings.StoreSettings();

                if (needRestart)
                {
                    // Without a logged-on account the app restarts at once; otherwise the restart
                    // is attached to the log-off promise's OnAlways, so it runs after log-off
                    // settles.
                    if (account.LogOnType == LogOnType.None)
                    {
                        commandManager.RestartApp();
                    }
                    else
                    {
                        accountManager.LogOff().OnAlways += () => commandManager.RestartApp();
                    }
                }
                else
                {
                    // Nothing that needs a restart changed, so the screen is simply closed.
                    commandManager.NavigateBack();
                }
            });
        }

        /// <summary>
        /// Only asks for confirmation; transactions are cleaned when Yes is pressed, and No closes
        /// the dialog with no action.
        /// </summary>
        public void CleanupTransactions()
        {
            dialogPresenter.Show(new SystemDialogBuilder()
                .SetTitle("Are you sure?")
                .SetMessage("This will clean up all the pending transactions on the device.")
                .AddButton(new DialogButton(
                    Cyrodor.UI.Core.Resources.CyrodorStrings.Yes,
                    DialogButtonStyle.Bold,
                    () =>
                    {
                        transactionCleaner.CleanTransactions();
                    }))
                .AddButton(new DialogButton(Cyrodor.UI.Core.Resources.CyrodorStrings.No, DialogButtonStyle.NotBold))
                .Build());
        }
        
        public void NavigateToLogsSettings()
        {
            commandManager.NavigateToLogsSettings();
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // Must be assigned before GetDataOverride below, which builds the editable dictionary
            // from the data registered here; only the ad configuration is registered.
            overrideManager.DataToBeOverriden = new Dictionary<string, object>
            {
                {"adConfigOverride", appConfig.ApplicationConfig.AdsConfig},
            }.ToImmutableDictionary();

            DataOverrideDictionary = overrideManager.GetDataOverride();

            Info = "Device Id: " + deviceId.GetId();
            // Copies the stored values into the staged fields, so ApplyChanges sees no difference
            // until the user edits something.
            appRatingDebugAskLaterDelay = settings.AppRatingDebugLaterDelay;
            appRatingDisableDays = settings.AppRatingDisableDays;
            appRatingDisableLaunches = settings.AppRatingDisableLaunches;
            appRatingDisablePoints = settings.AppRatingDisablePoints;
            localUrl = settings.ApiBaseUrl;
        }

        /// <summary>
        /// Takes effect at once on the rating service and the stored infos, without ApplyChanges,
        /// and leaves the four disable flags untouched.
        /// </summary>
        public void ResetAppRating()
        {
            appRatingService.SetDontAskAgain(false);
            appRatingService.SetFirstLaunch(DateTime.MinValue);
            appRatingService.SetNumberOfLaunch(0);
            appRatingService.SetPoints(0);
            settings.StoreAppRatingInfos(string.Empty);
        }

        /// <summary>
        /// Requires account to be the concrete Account type; any other IAccount implementation
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public void ResetHoneymoon()
        {
            ((Account)account).ResetHoneymoon();
        }

        /// <summary>
        /// Assigns through ApiBaseUrlValue so listeners get PropertyChanged; a position outside 0
        /// to 6 makes the list indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public void SelectUrlFromList(int position)
        {
            ApiBaseUrlValue = ApiBaseUrlList[position];
        }

        /// <summary>
        /// Wraps each force feature with its description and with whether the account's server
        /// features contain it. Each OnChangeAction captures its own loop variable, so changing one
        /// row updates only that ForceFeature.
        /// </summary>
        public List<ForceFeatureInfo> GetForceFeatureInfos()
        {
            List<ForceFeatureInfo> retval = new List<ForceFeatureInfo>();
            foreach (ForceFeature forceFeature in ForceFeatures)
            {
                var featureInfo = new ForceFeatureInfo()
                {
                    ForceFeature = forceFeature,
                    ServerValue = account.Features.Contains(forceFeature.Feature),
                    FeatureDescription = AppSettings.GetFeatureDescription(forceFeature.Feature),
                    OnChangeAction = featureState => OnFeatureChange(forceFeature, featureState)
                };
                retval.Add(featureInfo);
            }

            return retval;
        }

        /// <summary>
        /// Mutates the shared ForceFeature in place; the flag makes the next ApplyChanges restart.
        /// </summary>
        private void OnFeatureChange(ForceFeature forceFeature, FeatureState featureState)
        {
            forceFeature.FeatureState = featureState;
            forceFeatureChanged = true;
        }

        /// <summary>
        /// Sets every force feature back to ServerValue and raises the flag even when nothing was
        /// overridden, so the next ApplyChanges always restarts.
        /// </summary>
        public void ResetForceFeatures()
        {
            foreach (ForceFeature ff in ForceFeatures)
            {
                ff.FeatureState = FeatureState.ServerValue;
            }

            forceFeatureChanged = true;
        }
    }
}
