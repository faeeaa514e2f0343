/*
 * Loads, holds and saves the app's settings through an IUserPreference key-value store. The
 * constructor calls LoadSettings, which reads every value only when the stored version equals
 * VERSION_0. Production builds force HTTPS and a fixed base URL, and they skip the debug, ad and
 * force-feature overrides that other builds read back. StoreSettings writes all properties and
 * per-channel log levels in one editor commit. Every store and load that uses the editor locks on
 * the userPreference instance. The song queue is kept apart from the other settings as a
 * comma-joined ID string plus a current index.
 */
using System;
using System.Text;
using System.Linq;
using Newtonsoft.Json;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using System.Collections.Generic;
using System.Collections.Immutable;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Logging;
using SyviRen.Core.Implementation;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.ViewModel;
using SyviRen.UI.Core.API.Model;
using Cyrodor.UI.Core.API.Threading;
using SyviRen.UI.Core.API.Extension;
using SyviRen.UI.Core.API.Model.CellModel;

namespace SyviRen.UI.Core.API
{
	public class AppSettings : Cyrodor.UI.Core.API.ViewModel.Model
	{
		/// <summary>
		/// Each value is the key a setting is stored under, so changing one makes previously saved
		/// data read back as its default.
		/// </summary>
		internal const string SONG_QUEUE_SERIALIZED_SONG_LIST = "AppsSettings_SongQueueSerializedSongList";
		internal const string SONG_QUEUE_CURRENT_SONG_INDEX = "AppsSettings_SongQueueCurrentSongIndex";
		internal const string APP_VERSION = "AppsSettings_AppVersion";
		internal const string API_BASE_URL = "AppsSettings_ApiBaseUrl";
		internal const string LAST_USED_EMAIL_ADDRESS = "AppsSettings_LastUsedEmailAddress";
		internal const string USE_BLACK_BACKGROUND = "AppsSettings_UseBlackBackground";
		internal const string HAS_LEAD_VOCAL = "AppsSettings_HasLeadVocal";
		internal const string HTTPS_ENABLED = "AppsSettings_HttpsEnabled";
		internal const string DEBUG_APP_RATING_SETTINGS = "AppsSettings_Debug_AppRatingSettings";
		internal const string APP_RATING_DAYS_SETTINGS = "AppsSettings_AppRating_Days";
		internal const string APP_RATING_LAUNCHES_SETTINGS = "AppsSettings_AppRating_Launches";
		internal const string APP_RATING_POINTS_SETTINGS = "AppsSettings_AppRating_Points";
		internal const string BANNER_ADS_FAST_REFRESH = "AppsSettings_BannerAdsFastRefresh";
		internal const string APP_RATING_INFOS = "AppsSettings_AppRatingInfos";
		internal const string FORCE_FEATURES = "AppsSettings_ForceFeatureList";
		internal const string OVERRIDE_AD_UNIT = "AppsSettings_Override_AdUnit";
		internal const string HONEYMOON_DISABLED = "AppsSettings_HoneymoonDisabled";
		internal const string PREROLL_ADS_DELAY_DISABLED = "AppsSettings_PrerollAdsDelayDisabled";

		/// <summary>
		/// StoreSettings always writes this version, and GetInt falls back to it, so a fresh store
		/// and one written by this class both pass the version check in LoadSettings.
		/// </summary>
		private const int VERSION_0 = 0;
		/// <summary>
		/// Song IDs must not contain this character, since LoadSongQueueSongIdList splits on it.
		/// </summary>
		private const char SONG_QUEUE_SONG_LIST_TOKEN_SEPARATOR = ',';
		/// <summary>
		/// Each channel name is also the preference key holding that channel's log level, and
		/// LoadSettings builds one LogItem per entry in this order.
		/// </summary>
		private readonly List<string> logChannelsList = new List<string>
		{
            "sk_communication",
            "cyrodor_cast",
            "sk_core",
            "sk_ui",
            "cyrodor_network",
            "cyrodor_ui_core",
            "Cyrodor_Loggging_NavigationLogs",
            "cyrodor_ui_android",
			"cyrodor_ui_ios",
            "cyrodor_ui_animations",
            "cyrodor_video_core",
			"payment",
		};
		/// <summary>
		/// Current level per channel, rebuilt by LoadSettings and replaced wholesale by
		/// StoreLogSettings.
		/// </summary>
		private readonly List<LogItem> logsSettingsList = new List<LogItem>();

		public AppSettings(IUIThreadQueue uiThread, IUserPreference userPreference, IProductionBuild productionBuild)
			: base(uiThread)
		{
			this.userPreference = InstanceHolder.Hold(userPreference);
			this.productionBuild = InstanceHolder.Hold(productionBuild);
			// Runs after both fields are assigned, because LoadSettings locks on userPreference
			// and reads productionBuild.
			LoadSettings();
		}

		public virtual IImmutableList<LogItem> LogsSettingsList
		{
			get
			{
				// Hands out a new immutable snapshot, so later StoreLogSettings calls do not
				// change lists already returned.
				return logsSettingsList.ToImmutableList();
			}
		}

		public virtual string ApiBaseUrl { get; set; }

		private readonly IProductionBuild productionBuild;
		private readonly IUserPreference userPreference;
		private int appVersion;
		private bool appRatingDebugAskLaterDelay;
		public virtual bool AppRatingDebugLaterDelay
		{
			get { return appRatingDebugAskLaterDelay; }
			internal set
			{
				// Raises the change notification only on a real change, so reloading an equal
				// value stays silent; the other notifying setters below follow the same rule.
				if (value != appRatingDebugAskLaterDelay)
				{
					appRatingDebugAskLaterDelay = value;
					NotifyPropertyChanged(nameof(AppRatingDebugLaterDelay));
				}
			}
		}

		private bool appRatingDisableDays;
		public virtual bool AppRatingDisableDays
		{
			get { return appRatingDisableDays; }
			internal set
			{
				if (value != appRatingDisableDays)
				{
					appRatingDisableDays = value;
					NotifyPropertyChanged(nameof(AppRatingDisableDays));
				}
			}
		}

		private bool appRatingDisableLaunches;
		public virtual bool AppRatingDisableLaunches
		{
			get { return appRatingDisableLaunches; }
			internal set
			{
				if (value != appRatingDisableLaunches)
				{
					appRatingDisableLaunches = value;
					NotifyPropertyChanged(nameof(AppRatingDisableLaunches));
				}
			}
		}

		private bool appRatingDisablePoints;
		public virtual bool AppRatingDisablePoints
		{
			get { return appRatingDisablePoints; }
			internal set
			{
				if (value != appRatingDisablePoints)
				{
					appRatingDisablePoints = value;
					NotifyPropertyChanged(nameof(AppRatingDisablePoints));
				}
			}
		}

		private bool honeymoonDisabled;
		public virtual bool HoneymoonDisabled
		{
			get
			{
				return honeymoonDisabled;
			}
			set
			{
				if (value != honeymoonDisabled)
				{
					honeymoonDisabled = value;
					NotifyPropertyChanged(nameof(HoneymoonDisabled));
				}
			}
		}

		public virtual string LastUsedEmailAddress { get; set; }
		public bool BannerAdsFastRefresh { get; set; }
		public List<ForceFeature> ForceFeatures { get; set; }
		public bool HasLeadVocal { get; set; }

		/// <summary>
		/// No backing field: this reads and writes the static Communicator.HttpsEnabled, so setting
		/// it (including from LoadSettings) changes it for every user of Communicator.
		/// </summary>
		public bool HttpsEnabled
		{
			get
			{
				return Communicator.HttpsEnabled;
			}
			set
			{
				Communicator.HttpsEnabled = value;
			}
		}

		public string OverrideAdUnit { get; set; }

		private bool prerollAdsDelayDisabled;
		public bool PrerollAdsDelayDisabled
		{
			get
			{
				return prerollAdsDelayDisabled;
			}
			set
			{
				if (value != prerollAdsDelayDisabled)
				{
					prerollAdsDelayDisabled = value;
					NotifyPropertyChanged(nameof(PrerollAdsDelayDisabled));
				}
			}
		}

		public bool UseBlackBackground { get; set; }

		public virtual int LoadSongQueueCurrentSongIndex()
		{
			// Returns -1 when no index was ever stored, so callers must treat -1 as no saved
			// position.
			return userPreference.GetInt(SONG_QUEUE_CURRENT_SONG_INDEX, -1);
		}
		public virtual IList<string> LoadSongQueueSongIdList()
		{
			// Empty tokens are dropped, so a stored "" gives an empty list instead of one empty
			// ID, and "7,9" gives ["7", "9"].
			return userPreference.GetString(SONG_QUEUE_SERIALIZED_SONG_LIST, "")
			                     .Split(SONG_QUEUE_SONG_LIST_TOKEN_SEPARATOR)
			                     .Where(id => !string.IsNullOrEmpty(id))
			                     .ToList();
		}

		public virtual string ReadAppRatingInfos()
		{
			string ratingInfos = userPreference.GetString(APP_RATING_INFOS, "");
			return ratingInfos;
		}

		public virtual void StoreAppRatingInfos(string ratingInfos)
		{
			// Locking the shared preference object keeps this edit from interleaving with the
			// other editor sessions in this class.
			lock (userPreference)
			{
				IUserPreferenceEditor editor = userPreference.Edit();
				editor.SetString(APP_RATING_INFOS, ratingInfos);
				editor.ApplyChanges();
			}
		}

		public virtual void StoreLogSettings(IEnumerable<ICellModel> newSettings)
		{
			logsSettingsList.Clear();

			// The foreach casts each element, so any item that is not a LogCellModel throws
			// InvalidCastException after the list was already cleared.
			foreach (LogCellModel model in newSettings)
			{
				logsSettingsList.Add(model.LogItem);
			}

			// Persists every setting, not only the log levels, and applies the new levels to the
			// logger.
			StoreSettings();
		}

		public virtual void StoreSettings()
		{
			lock (userPreference)
			{
				IUserPreferenceEditor editor = userPreference.Edit();
				// Writing version 0 makes the next LoadSettings take its read branch.
				editor.SetInt(APP_VERSION, VERSION_0);
				editor.SetString(LAST_USED_EMAIL_ADDRESS, LastUsedEmailAddress);
				editor.SetString(API_BASE_URL, ApiBaseUrl);
				editor.SetBool(USE_BLACK_BACKGROUND, UseBlackBackground);
				editor.SetBool(HAS_LEAD_VOCAL, HasLeadVocal);
				// In production builds LoadSettings forced this to true, so true is what gets
				// stored.
				editor.SetBool(HTTPS_ENABLED, HttpsEnabled);
				editor.SetBool(DEBUG_APP_RATING_SETTINGS, AppRatingDebugLaterDelay);
				editor.SetBool(APP_RATING_DAYS_SETTINGS, AppRatingDisableDays);
				editor.SetBool(APP_RATING_LAUNCHES_SETTINGS, AppRatingDisableLaunches);
				editor.SetBool(APP_RATING_POINTS_SETTINGS, AppRatingDisablePoints);
				editor.SetBool(BANNER_ADS_FAST_REFRESH, BannerAdsFastRefresh);
				editor.SetString(OVERRIDE_AD_UNIT, OverrideAdUnit);
				editor.SetBool(HONEYMOON_DISABLED, HoneymoonDisabled);
				editor.SetBool(PREROLL_ADS_DELAY_DISABLED, PrerollAdsDelayDisabled);
				// LoadSettings assigns ForceFeatures only outside production, so in a production
				// build this stores the JSON text for null unless a caller set the list.
				editor.SetString(FORCE_FEATURES, JsonConvert.SerializeObject(ForceFeatures));
				foreach (LogItem item in logsSettingsList)
				{
					LogItem log = item;
					// The channel name is the key and the enum is stored as its int value,
					// matching the read in LoadSettings.
					editor.SetInt(log.Channel, (int)log.Level);
					Logs.SetLevel(log.Level, log.Channel);
				}
				// Nothing above is committed until this call.
				editor.ApplyChanges();
			}
		}

		public virtual void StoreSongQueueCurrentSongIndex(int currentSongIndex)
		{
			lock (userPreference)
			{
				IUserPreferenceEditor editor = userPreference.Edit();
				editor.SetInt(SONG_QUEUE_CURRENT_SONG_INDEX, currentSongIndex);
				editor.ApplyChanges();
			}
		}
		public virtual void StoreSongQueueSongIdList(IList<KaraokeSong> songList)
		{
			var songIdStringBuilder = new StringBuilder();
			foreach(KaraokeSong song in songList)
			{
				songIdStringBuilder.Append(song.ID);
				songIdStringBuilder.Append(SONG_QUEUE_SONG_LIST_TOKEN_SEPARATOR);
			}
			// Drops the trailing separator: IDs 12 and 34 build "12,34," and store "12,34", while
			// an empty list stores "".
			string songIdString = (songIdStringBuilder.Length == 0) ? "" : songIdStringBuilder.ToString().Substring(0, songIdStringBuilder.Length - 1);

			lock (userPreference)
			{
				IUserPreferenceEditor editor = userPreference.Edit();
				editor.SetString(SONG_QUEUE_SERIALIZED_SONG_LIST, songIdString);
				editor.ApplyChanges();
			}
		}

		public void LoadSettings()
		{
			lock (userPreference)
			{
				appVersion = userPreference.GetInt(APP_VERSION, VERSION_0);
				// Any other stored version skips all reads, leaving strings null, flags false, the
				// log list empty and HTTPS at Communicator's current value.
				if (appVersion == VERSION_0)
				{
					LastUsedEmailAddress = userPreference.GetString(LAST_USED_EMAIL_ADDRESS, "");
					UseBlackBackground = userPreference.GetBool(USE_BLACK_BACKGROUND, false);
					HasLeadVocal = userPreference.GetBool(HAS_LEAD_VOCAL, false);
					// HTTPS defaults to on when nothing was stored.
					HttpsEnabled = userPreference.GetBool(HTTPS_ENABLED, true);
					if (productionBuild.IsProductionBuild)
					{
						// Overrides whatever value was just read from the store.
						HttpsEnabled = true; // Always HTTPS in production builds
						// The stored API_BASE_URL is ignored in production builds.
						ApiBaseUrl = "vip-api.service.example/api/";
					}
					else // enable override 
					{
						// Only non-production builds honor the stored URL, the rating debug flags,
						// the ad overrides and the forced features.
						ApiBaseUrl = userPreference.GetString(API_BASE_URL, "test-vip-api.service.example/api/");
						AppRatingDebugLaterDelay = userPreference.GetBool(DEBUG_APP_RATING_SETTINGS, false);
						AppRatingDisableDays = userPreference.GetBool(APP_RATING_DAYS_SETTINGS, false);
						AppRatingDisableLaunches = userPreference.GetBool(APP_RATING_LAUNCHES_SETTINGS, false);
						AppRatingDisablePoints = userPreference.GetBool(APP_RATING_POINTS_SETTINGS, false);
						BannerAdsFastRefresh = userPreference.GetBool(BANNER_ADS_FAST_REFRESH, false);
						OverrideAdUnit = userPreference.GetString(OVERRIDE_AD_UNIT, "");
						HoneymoonDisabled = userPreference.GetBool(HONEYMOON_DISABLED, false);
						PrerollAdsDelayDisabled = userPreference.GetBool(PREROLL_ADS_DELAY_DISABLED, false);
						ForceFeatures = CreateForceFeatureList();
					}
					// LoadSettings is public, so clearing first avoids duplicate channel entries
					// when it runs again.
					logsSettingsList.Clear();
					foreach (var log in logChannelsList)
					{
						string logType = log;
						// A channel with no stored level gets Info, and the stored int is cast to
						// Level without range checking.
						Level level = (Level)userPreference.GetInt(logType, (int)Level.Info);
						logsSettingsList.Add(new LogItem { Channel = logType, Level = level });
						Logs.SetLevel(level, logType);
						// Every listed channel also gets function, file and timestamp prefixes on
						// its log lines.
						Logs.SetVerbose(Prefixes.Function | Prefixes.File | Prefixes.Timestamp, logType);
					}
				}
			}
		}
		/// <summary>
		/// Gives a fixed text for each feature the force list contains, and an empty string for any
		/// other value.
		/// </summary>
		public static string GetFeatureDescription(Feature feature)
		{
			switch (feature)
			{
				case Feature.InTheStyleOf:
					return "Feature telling if we show \"" + "In the Style of" + "\" in Song Cells";
				case Feature.FreeMode:
					return "Feature telling if the user is in Free Mode";
				case Feature.BannerAds:
					return "Feature telling if the user sees banner ads";
				case Feature.PreRollAds:
					return "Feature telling if ther user sees prerolls when playing a song";
				case Feature.VideoBackgroundChange:
					return "Feature telling if the user can change the video background. Careful! If ON the user CAN'T change video background";
				case Feature.LeadVocalChange:
					return "Feature telling if the user can change lead vocals. Careful! If ON the user CAN'T change lead vocals";
				case Feature.AddFavorite:
					return "Feature telling if the user can add songs to favorites";
				case Feature.ViewHistory:
					return "Feature telling if the user can see his history";
				case Feature.LimitedSongQueue:
				  	return "Feature telling if the user has limited song queue. Careful! If ON the user HAS limited song queue";
				default:
					return "";
			}
		}

		/// <summary>
		/// The result always holds these nine features in this order, whatever was saved; saved
		/// entries for other features are dropped.
		/// </summary>
		private List<ForceFeature> CreateForceFeatureList()
		{
			string savedForceFeatures = userPreference.GetString(FORCE_FEATURES, "");
			List<ForceFeature> serializedForceFeatures = JsonConvert.DeserializeObject<List<ForceFeature>>(savedForceFeatures);
			List<ForceFeature> listForceFeatures = new List<ForceFeature>
			{
				MakeForceFeature(Feature.InTheStyleOf, serializedForceFeatures),
				MakeForceFeature(Feature.FreeMode, serializedForceFeatures),
				MakeForceFeature(Feature.BannerAds, serializedForceFeatures),
				MakeForceFeature (Feature.PreRollAds, serializedForceFeatures),
				MakeForceFeature(Feature.VideoBackgroundChange, serializedForceFeatures),
				MakeForceFeature(Feature.LeadVocalChange, serializedForceFeatures),
				MakeForceFeature(Feature.AddFavorite, serializedForceFeatures),
				MakeForceFeature(Feature.ViewHistory, serializedForceFeatures),
                MakeForceFeature(Feature.LimitedSongQueue, serializedForceFeatures),
            };
			return listForceFeatures;
		}

		private ForceFeature MakeForceFeature(Feature feature, List<ForceFeature> savedForceFeatures)
		{
			ForceFeature newOne = new ForceFeature
			{
				Feature = feature,
				FeatureState = FeatureState.None,
			};
			// A null or empty saved list leaves the feature at None.
			if(savedForceFeatures != null && savedForceFeatures.Count > 0)
			{
				// Find returns the first match, so if a feature was saved twice, its first entry
				// wins.
				ForceFeature savedForceFeature = savedForceFeatures.Find((savedFeature) => savedFeature.Feature == feature);
				if(savedForceFeature != null)
				{
					newOne.FeatureState = savedForceFeature.FeatureState;
				}
			}
			return newOne;
		}
	}
}
