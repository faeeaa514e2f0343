/*
 * Holds app and debug settings, persists them through the user preference store, and exposes them
 * as a view model that raises change notifications. The constructor calls LoadSettings, which
 * reads stored values only when the stored version equals VERSION_0. In production builds it
 * forces the fixed endpoint and HTTPS; otherwise it loads the debug options. StoreSettings writes
 * every setting back, always under VERSION_0, and pushes each log channel's level to Logs;
 * StoreLogSettings replaces the log list before calling it. The song queue index, the song id list
 * and the rating info string have their own load and store methods that bypass StoreSettings.
 * Every write locks the preference object for its edit-and-apply sequence.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Newtonsoft.Json;
using SyviRen.Core.Features;
using SyviRen.Core.Model;
using SyviRen.Core.Model.CellModel;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.ViewModel;
using Cyrodor.UI.Core.API.List.Model;

namespace SyviRen.Core.Settings
{
    public class AppSettings : Cyrodor.UI.Core.API.ViewModel.Model
    {
        /// <summary>
        /// Preference keys: each setting is stored under one of these names, so changing a name
        /// makes later reads return the default instead of the value saved under the old name.
        /// </summary>
        internal const string API_BASE_URL = "AppsSettings_ApiBaseUrl";
        internal const string APP_RATING_DAYS_SETTINGS = "AppsSettings_AppRating_Days";
        internal const string APP_RATING_INFOS = "AppsSettings_AppRatingInfos";
        internal const string APP_RATING_LAUNCHES_SETTINGS = "AppsSettings_AppRating_Launches";
        internal const string APP_RATING_POINTS_SETTINGS = "AppsSettings_AppRating_Points";
        internal const string APP_VERSION = "AppsSettings_AppVersion";
        internal const string BANNER_ADS_FAST_REFRESH = "AppsSettings_BannerAdsFastRefresh";
        internal const string DEBUG_APP_RATING_SETTINGS = "AppsSettings_Debug_AppRatingSettings";
        internal const string FORCE_FEATURES = "AppsSettings_ForceFeatureList";
        internal const string HAS_LEAD_VOCAL = "AppsSettings_HasLeadVocal";
        internal const string HONEYMOON_DISABLED = "AppsSettings_HoneymoonDisabled";
        internal const string HTTPS_ENABLED = "AppsSettings_HttpsEnabled";
        internal const string LAST_USED_EMAIL_ADDRESS = "AppsSettings_LastUsedEmailAddress";
        internal const string OVERRIDE_AD_UNIT = "AppsSettings_Override_AdUnit";
        internal const string PREROLL_ADS_DELAY_DISABLED = "AppsSettings_PrerollAdsDelayDisabled";
        internal const string SONG_QUEUE_CURRENT_SONG_INDEX = "AppsSettings_SongQueueCurrentSongIndex";
        internal const string SONG_QUEUE_SERIALIZED_SONG_LIST = "AppsSettings_SongQueueSerializedSongList";
        internal const string USE_BLACK_BACKGROUND = "AppsSettings_UseBlackBackground";
        /// <summary>
        /// Separates song ids in the serialized queue string; an id containing this character would
        /// split into two ids on load.
        /// </summary>
        private const char SONG_QUEUE_SONG_LIST_TOKEN_SEPARATOR = ',';
        /// <summary>
        /// The only version this class writes; if any other stored version is found, LoadSettings
        /// reads nothing and every property keeps its default.
        /// </summary>
        private const int VERSION_0 = 0;

        private readonly IProductionBuild productionBuild;
        /// <summary>
        /// Channels whose levels are loaded and applied at start-up; each channel name also serves
        /// as the preference key for that channel's level.
        /// </summary>
        private readonly List<string> logChannelsList;
        /// <summary>
        /// Current level per channel, rebuilt by LoadSettings and by StoreLogSettings.
        /// </summary>
        private readonly List<LogItem> logsSettingsList;
        private readonly IUserPreference userPreference;
        private bool appRatingDebugAskLaterDelay;
        private bool appRatingDisableDays;
        private bool appRatingDisableLaunches;
        private bool appRatingDisablePoints;
        private int appVersion;
        private bool honeymoonDisabled;
        private bool prerollAdsDelayDisabled;


        public AppSettings(
            IUIThreadQueue uiThread,
            IUserPreference userPreference,
            IProductionBuild productionBuild)
            : base(uiThread)
        {
            logChannelsList = new List<string>()
            {
                "sk_communication",
                "cyrodor_cast",
                "sk_core",
                "sk_ui",
                "cyrodor_network",
                "cyrodor_ui",
                "Cyrodor_Loggging_NavigationLogs",
                "cyrodor_ui_animations",
                "cyrodor_video_core",
                "payment"
            };

            logsSettingsList = new List<LogItem>();

            this.userPreference = InstanceHolder.Hold(userPreference);
            this.productionBuild = InstanceHolder.Hold(productionBuild);

            // Runs during construction, so userPreference and productionBuild must already be
            // assigned; the setters it calls may raise change notifications from inside the
            // constructor.
            LoadSettings();
        }

        /// <summary>
        /// Returns a new immutable copy on each read, so callers cannot change the internal list
        /// and later updates do not reach copies already handed out.
        /// </summary>
        public virtual IImmutableList<LogItem> LogsSettingsList
        {
            get { return ImmutableList.ToImmutableList(logsSettingsList); }
        }

        public virtual string ApiBaseUrl { get; set; }

        /// <summary>
        /// The setter raises a change notification only when the value actually changes; the other
        /// notifying properties below follow the same pattern.
        /// </summary>
        public virtual bool AppRatingDebugLaterDelay
        {
            get { return appRatingDebugAskLaterDelay; }

            internal set
            {
                if ( !value.Equals(appRatingDebugAskLaterDelay) )
                {
                    appRatingDebugAskLaterDelay = value;
                    NotifyPropertyChanged("AppRatingDebugLaterDelay");
                }
            }
        }

        public virtual bool AppRatingDisableDays
        {
            get { return appRatingDisableDays; }

            internal set
            {
                if ( !value.Equals(appRatingDisableDays) )
                {
                    appRatingDisableDays = value;
                    NotifyPropertyChanged("AppRatingDisableDays");
                }
            }
        }

        public virtual bool AppRatingDisableLaunches
        {
            get { return appRatingDisableLaunches; }

            internal set
            {
                if ( !value.Equals(appRatingDisableLaunches) )
                {
                    appRatingDisableLaunches = value;
                    NotifyPropertyChanged("AppRatingDisableLaunches");
                }
            }
        }

        public virtual bool AppRatingDisablePoints
        {
            get { return appRatingDisablePoints; }

            internal set
            {
                if ( !value.Equals(appRatingDisablePoints) )
                {
                    appRatingDisablePoints = value;
                    NotifyPropertyChanged("AppRatingDisablePoints");
                }
            }
        }

        public virtual bool HoneymoonDisabled
        {
            get { return honeymoonDisabled; }

            set
            {
                if ( !value.Equals(honeymoonDisabled) )
                {
                    honeymoonDisabled = value;
                    NotifyPropertyChanged("HoneymoonDisabled");
                }
            }
        }

        public virtual string LastUsedEmailAddress { get; set; }


        public bool BannerAdsFastRefresh { get; set; }

        public List<ForceFeature> ForceFeatures { get; set; }

        public bool HasLeadVocal { get; set; }

        /// <summary>
        /// Has no backing field: reads and writes go straight to the static
        /// Communicator.HttpsEnabled, so setting it here changes that shared flag, and LoadSettings
        /// sets it at start-up.
        /// </summary>
        public bool HttpsEnabled
        {
            get { return Communicator.HttpsEnabled; }
            set { Communicator.HttpsEnabled = value; }
        }

        public string OverrideAdUnit { get; set; }

        public bool PrerollAdsDelayDisabled
        {
            get { return prerollAdsDelayDisabled; }

            set
            {
                if ( !value.Equals(prerollAdsDelayDisabled) )
                {
                    prerollAdsDelayDisabled = value;
                    NotifyPropertyChanged("PrerollAdsDelayDisabled");
                }
            }
        }

        public bool UseBlackBackground { get; set; }

        /// <summary>
        /// Returns -1 when no index has been stored.
        /// </summary>
        public virtual int LoadSongQueueCurrentSongIndex()
        {
            return userPreference.GetInt(SONG_QUEUE_CURRENT_SONG_INDEX, -1);
        }

        /// <summary>
        /// Splits the stored string on the separator and drops empty pieces: "12,34" gives ["12",
        /// "34"], and a missing value gives an empty list.
        /// </summary>
        public virtual IList<string> LoadSongQueueSongIdList()
        {
            return userPreference.GetString(SONG_QUEUE_SERIALIZED_SONG_LIST, "")
                .Split( new[] { SONG_QUEUE_SONG_LIST_TOKEN_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries )
                .ToList();
        }

        public virtual string ReadAppRatingInfos()
        {
            return userPreference.GetString(APP_RATING_INFOS, "");
        }

        /// <summary>
        /// Writes only the rating info string, independently of StoreSettings.
        /// </summary>
        public virtual void StoreAppRatingInfos(string ratingInfos)
        {
            lock ( userPreference )
            {
                var editor = userPreference.Edit();
                editor.SetString(APP_RATING_INFOS, ratingInfos);
                editor.ApplyChanges();
            }
        }

        /// <summary>
        /// Stores the log settings.
        /// </summary>
        /// <param name="newSettings">The new  log settings to be stored.</param>
        public virtual void StoreLogSettings(IEnumerable<ICellModel> newSettings)
        {
            // Clearing first makes the list end up holding exactly the given items, in their
            // order.
            logsSettingsList.Clear();

            foreach ( var item in newSettings )
            {
                // Every item must be a LogCellModel; any other ICellModel makes this cast throw
                // InvalidCastException, leaving the list partly rebuilt and nothing stored.
                var logCell = (LogCellModel) item;
                logsSettingsList.Add(logCell.LogItem);
            }

            // Persists all settings, not just the log levels, and applies the new levels to Logs.
            StoreSettings();
        }

        /// <summary>
        /// Stores the settings to user preferences.
        /// </summary>
        public virtual void StoreSettings()
        {
            // The lock serializes this edit-and-apply sequence with the other methods here that
            // lock the same preference object.
            lock ( userPreference )
            {
                var editor = userPreference.Edit();
                // Always writes VERSION_0, the only version LoadSettings accepts on the next
                // start.
                editor.SetInt(APP_VERSION, VERSION_0);
                editor.SetString(LAST_USED_EMAIL_ADDRESS, LastUsedEmailAddress);
                editor.SetString(API_BASE_URL, ApiBaseUrl);
                editor.SetBool(USE_BLACK_BACKGROUND, UseBlackBackground);
                editor.SetBool(HAS_LEAD_VOCAL, HasLeadVocal);
                // Reads the static Communicator flag, so the value saved is whatever is current
                // there.
                editor.SetBool(HTTPS_ENABLED, HttpsEnabled);
                editor.SetBool(DEBUG_APP_RATING_SETTINGS, AppRatingDebugLaterDelay);
                editor.SetBool(APP_RATING_DAYS_SETTINGS, AppRatingDisableDays);
                editor.SetBool(APP_RATING_LAUNCHES_SETTINGS, AppRatingDisableLaunches);
                editor.SetBool(APP_RATING_POINTS_SETTINGS, AppRatingDisablePoints);
                editor.SetBool(BANNER_ADS_FAST_REFRESH, BannerAdsFastRefresh);
                editor.SetString(OVERRIDE_AD_UNIT, OverrideAdUnit);
                editor.SetBool(HONEYMOON_DISABLED, HoneymoonDisabled);
                editor.SetBool(PREROLL_ADS_DELAY_DISABLED, PrerollAdsDelayDisabled);
                // ForceFeatures is saved as JSON text, which CreateForceFeatureList reads back.
                editor.SetString(FORCE_FEATURES, JsonConvert.SerializeObject(ForceFeatures));

                // Each level is stored under the channel name itself, the same key LoadSettings
                // reads, and is applied to Logs at once.
                foreach ( var logItem in logsSettingsList )
                {
                    var l = logItem;
                    editor.SetInt(l.Channel, (int) l.Level);
                    Logs.SetLevel(l.Level, l.Channel);
                }

                editor.ApplyChanges();
            }
        }


        public virtual void StoreSongQueueCurrentSongIndex(int currentSongIndex)
        {
            lock ( userPreference )
            {
                var editor = userPreference.Edit();
                editor.SetInt(SONG_QUEUE_CURRENT_SONG_INDEX, currentSongIndex);
                editor.ApplyChanges();
            }
        }

        /// <summary>
        /// Joins song IDs with the separator: songs with IDs 12 and 34 build "12,34,", and the
        /// trailing separator is then cut to give "12,34".
        /// </summary>
        public virtual void StoreSongQueueSongIdList(IList<KaraokeSong> songList)
        {
            var serializedListBuilder = new StringBuilder();
            foreach ( var song in songList )
            {
                serializedListBuilder.Append(song.ID);
                serializedListBuilder.Append(SONG_QUEUE_SONG_LIST_TOKEN_SEPARATOR);
            }

            // An empty song list leaves the builder empty, so the empty string is stored instead
            // of calling Substring with a length of -1.
            var serializedSongList = serializedListBuilder.Length == 0
                ? ""
                : serializedListBuilder.ToString().Substring(0, serializedListBuilder.Length - 1);

            lock ( userPreference )
            {
                var editor = userPreference.Edit();
                editor.SetString(SONG_QUEUE_SERIALIZED_SONG_LIST, serializedSongList);
                editor.ApplyChanges();
            }
        }

        /// <summary>
        /// Called by the constructor and also public, so it can reload from preferences. It
        /// overwrites the current property values but does not touch the song queue or the rating
        /// info, which are read on demand.
        /// </summary>
        public void LoadSettings()
        {
            lock ( userPreference )
            {
                // A missing version reads as VERSION_0, so a first launch with nothing stored
                // still runs the loading below with its defaults.
                appVersion = userPreference.GetInt(APP_VERSION, VERSION_0);

                if ( appVersion == VERSION_0 )
                {
                    LastUsedEmailAddress = userPreference.GetString(LAST_USED_EMAIL_ADDRESS, "");
                    UseBlackBackground = userPreference.GetBool(USE_BLACK_BACKGROUND, false);
                    HasLeadVocal = userPreference.GetBool(HAS_LEAD_VOCAL, false);
                    // Defaults to true when never stored; in production builds it is then forced
                    // to true regardless.
                    HttpsEnabled = userPreference.GetBool(HTTPS_ENABLED, true);

                    // Production builds ignore any stored endpoint and debug options: the API base
                    // is fixed, and the rating, ad, honeymoon, pre-roll and forced-feature
                    // settings keep their defaults.
                    if ( productionBuild.IsProductionBuild )
                    {
                        HttpsEnabled = true;
                        ApiBaseUrl = "vip-api.karaoke-service.example/api/";
                    }
                    else
                    {
                        ApiBaseUrl  = userPreference.GetString(API_BASE_URL, "test-vip-api.karaoke-service.example/api/");
                        AppRatingDebugLaterDelay = userPreference.GetBool(DEBUG_APP_RATING_SETTINGS, false);
                        AppRatingDisableDays = userPreference.GetBool(APP_RATING_DAYS_SETTINGS, false);
                        AppRatingDisableLaunches = userPreference.GetBool(APP_RATING_LAUNCHES_SETTINGS, false);
                        AppRatingDisablePoints = userPreference.GetBool(APP_RATING_POINTS_SETTINGS, false);
                        BannerAdsFastRefresh = userPreference.GetBool(BANNER_ADS_FAST_REFRESH, false);
                        OverrideAdUnit = userPreference.GetString(OVERRIDE_AD_UNIT, "");
                        HoneymoonDisabled = userPreference.GetBool(HONEYMOON_DISABLED, false);
                        PrerollAdsDelayDisabled = userPreference.GetBool(PREROLL_ADS_DELAY_DISABLED, false);
                        // Rebuilt from the saved JSON, so the list always holds the nine features
                        // below, with their saved states where present.
                        ForceFeatures = CreateForceFeatureList();
                    }

                    logsSettingsList.Clear();

                    foreach ( var item in logChannelsList )
                    {
                        var channel = item;
                        // Each channel's level is read under the channel's own name, defaults to
                        // Info, and is applied to Logs before the next channel is read.
                        var level = (Level) userPreference.GetInt(channel, (int) Level.Info);
                        logsSettingsList.Add(new LogItem
                            {
                                Channel = channel,
                                Level = level
                            });
                        Logs.SetLevel(level, channel);
                        Logs.SetVerbose(Prefixes.ThreadId | Prefixes.Name | Prefixes.Name, channel);
                    }
                }
            }
        }

        /// <summary>
        /// Human-readable text for the nine features in the force-feature list.
        /// </summary>
        public static string GetFeatureDescription(Feature feature)
        {
            switch (feature)
            {
                case Feature.KaraokeShowMinimalInTheStyleOf: return "Feature telling if we show \"In the Style of\" in Song Cells";
                case Feature.FreeMode: return "Feature telling if the user is in Free Mode";
                case Feature.AdsBanner: return "Feature telling if the user sees banner ads";
                case Feature.AdsPreroll: return "Feature telling if ther user sees prerolls when playing a song";
                case Feature.VideoBackgroundDisabled: return "Feature telling if the user can change the video background. Careful! If ON the user CAN'T change video background";
                case Feature.LeadVocalUnavailable: return "Feature telling if the user can change lead vocals. Careful! If ON the user CAN'T change lead vocals";
                case Feature.MyPreferences: return "Feature telling if the user can add songs to favorites";
                case Feature.MyHistory: return "Feature telling if the user can see his history";
                case Feature.LimitedSongQueue: return "Feature telling if the user has limited song queue. Careful! If ON the user HAS limited song queue";
            }

            // Any feature not listed above gets the empty string.
            return "";
        }


        // this list is used for debug force feature settings and shoud contain a subset of commonly used features
        // so that when the user opens the force feature settings there is at least a default feature state value for these items
        private List<ForceFeature> CreateForceFeatureList()
        {
            // Whatever the stored JSON yields, MakeForceFeature handles a null or empty list by
            // keeping each feature at Default.
            var savedForceFeatures = userPreference.GetString(FORCE_FEATURES, "");
            var forceFeatures = JsonConvert.DeserializeObject<List<ForceFeature>>(savedForceFeatures);

            // This order fixes the order of the list and of what StoreSettings saves; features
            // saved earlier but absent here are dropped from it.
            var theFeatures = new List<ForceFeature>
            {
                MakeForceFeature( Feature.KaraokeShowMinimalInTheStyleOf, forceFeatures ),
                MakeForceFeature( Feature.FreeMode, forceFeatures ),
                MakeForceFeature( Feature.AdsBanner, forceFeatures ),
                MakeForceFeature( Feature.AdsPreroll, forceFeatures ),
                MakeForceFeature( Feature.VideoBackgroundDisabled, forceFeatures ),
                MakeForceFeature( Feature.LeadVocalUnavailable, forceFeatures ),
                MakeForceFeature( Feature.MyPreferences, forceFeatures ),
                MakeForceFeature( Feature.MyHistory, forceFeatures ),
                MakeForceFeature( Feature.LimitedSongQueue, forceFeatures )
            };
            return theFeatures;
        }

        /// <summary>
        /// Starts from Default and copies the state of the first saved entry for the same feature.
        /// For example, a saved FreeMode entry makes the FreeMode result carry its stored state,
        /// while a feature absent from the saved list stays at Default.
        /// </summary>
        private ForceFeature MakeForceFeature(Feature feature, List<ForceFeature> savedForceFeatures)
        {
            var forceFeature = new ForceFeature
            {
                Feature = feature,
                FeatureState = FeatureState.Default
            };

            if ( savedForceFeatures != null && savedForceFeatures.Count > 0 )
            {
                var savedFeature = savedForceFeatures.Find( (savedFeature) =>  savedFeature.Feature == feature );

                if ( savedFeature != null )
                {
                    forceFeature.FeatureState = savedFeature.FeatureState;
                }
            }

            return forceFeature;
        }
    }
}
