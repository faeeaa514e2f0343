/*
 * Drives karaoke playback for the UI: it mirrors the song queue into a list of cell models, loads
 * the current song's play info from a remote query, and hands the result to whichever player is
 * current (local video or Chromecast). Queue property changes flow through
 * SongQueuePropertyChanged, which optionally plays an ad first and then calls LoadKaraokeSong,
 * whose posted callback ends in LoadVideo on the current player. Player state changes come back
 * through playerBinding to drive loading state, audio focus, play logging and app-rating counters.
 * Mix and theme choices are persisted in AppSettings and can be forced by feature flags. OnCreate
 * must run before use, because it wires the event handlers, restores settings and builds the
 * initial queue list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Cyrodor.Audio.Core.Session;
using Cyrodor.Chromecast.Core.API.Context;
using SyviRen.Core.API;
using SyviRen.Core.API.LogPlay;
using SyviRen.Core.API.Player;
using SyviRen.Core.Implementation;
using SyviRen.UI.Core.API.Ads;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.Implementation;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.ViewModel;

namespace SyviRen.UI.Core.API.Model
{
	public class PlayerModel : Model, IListable<ICellModel>, INotifyPropertyChanged
	{
		public enum SongQueueRepeatType
		{
			None,
			RepeatAll,
			RepeatOneSong
		}

		readonly IAccount account;
		readonly IAdsManager adsManager;
		readonly IAlertMessage alertMessage;
		readonly IAppBackgroundManager appBackgroundManager;
		readonly IAppRatingManager appRatingManager;
		readonly PlayerOnAudioFocusChangedBehavior audioFocusChangedBehavior;
		readonly IAudioFocusManager audioManager;
		readonly IChromecastContext chromecastContext;
		readonly IFavoriteManager favoriteManager;
		readonly IFeatureService featureService;
		readonly ILimitedFeaturePopup limitedFeaturePopup;
		readonly AppSettings settings;
		readonly ILogPlaySystem logPlaySystem;
		readonly IRemoteQuery remoteQuery;
		readonly PlayerOnRouteChangedBehavior routeChangedBehavior;
		readonly ISingManager singManager;
		readonly ISongQueue songQueue;
		KaraokePlayInfo currentPlayInfo;
		KaraokeSong currentSong;
		Binding playerBinding = new Binding();
		IPlayer player;
		bool isCurrentSongFavorite;
		bool isLoading;
		bool isPlayingAds;
		IImmutableList<ICellModel> itemList;
		KaraokeMixType karaokeMixType;
		KaraokeThemeType karaokeThemeType;
		/// <summary>
		/// Holds the in-flight play-info request so that a newer LoadKaraokeSong can cancel it
		/// before its result replaces the video.
		/// </summary>
		Promise<KaraokePlayInfo, Error> playPromise;
		bool songQueueAutoScrollEnabled;
		/// <summary>
		/// Mutable working list rebuilt by SongQueueChanged; ItemList exposes an immutable snapshot
		/// of it.
		/// </summary>
		List<ICellModel> songQueueList;
		/// <summary>
		/// -1 means no queue entry is the current song.
		/// </summary>
		int songQueueListIndexOfCurrentSong = -1;
		int songQueueListSongsCount;
		SongQueueRepeatType songQueueRepeatState;
		bool songQueueShuffleEnabled;

		public PlayerModel(
			IUIThreadQueue uiThread,
			IAccount account,
			IAlertMessage alertMessage,
			IAppBackgroundManager appBackgroundManager,
			IAppRatingManager appRatingManager,
			PlayerOnAudioFocusChangedBehavior audioFocusChangedBehavior,
			IAudioFocusManager audioManager,
			ISingManager singManager,
			IFavoriteManager favoriteManager,
			ILogPlaySystem logPlaySystem,
			IRemoteQuery remoteQuery,
			PlayerOnRouteChangedBehavior routeChangedBehavior,
			ISongQueue songQueue,
			AppSettings settings,
			IChromecastContext chromecastContext,
			IAdsManager adsManager,
			IFeatureService featureService,
			ILimitedFeaturePopup limitedFeaturePopup) : base(uiThread)
		{
			this.account = InstanceHolder.Hold(account);
			this.alertMessage = InstanceHolder.Hold(alertMessage);
			this.appBackgroundManager = InstanceHolder.Hold(appBackgroundManager);
			this.appRatingManager = InstanceHolder.Hold(appRatingManager);
			this.audioFocusChangedBehavior = InstanceHolder.Hold(audioFocusChangedBehavior);
			this.audioManager = InstanceHolder.Hold(audioManager);
			this.singManager = InstanceHolder.Hold(singManager);
			this.favoriteManager = InstanceHolder.Hold(favoriteManager);
			this.logPlaySystem = InstanceHolder.Hold(logPlaySystem);
			this.remoteQuery = InstanceHolder.Hold(remoteQuery);
			this.routeChangedBehavior = InstanceHolder.Hold(routeChangedBehavior);
			this.songQueue = InstanceHolder.Hold(songQueue);
			this.settings = InstanceHolder.Hold(settings);
			this.chromecastContext = InstanceHolder.Hold(chromecastContext);
			this.adsManager = InstanceHolder.Hold(adsManager);
			this.featureService = InstanceHolder.Hold(featureService);
			this.limitedFeaturePopup = InstanceHolder.Hold(limitedFeaturePopup);

			// Both players are created here, but CurrentPlayer stays null until it is assigned
			// from outside.
			VideoPlayer = InstanceHolder.Hold(new VideoPlayer(UIThread, logPlaySystem));
			ChromecastPlayer = InstanceHolder.Hold(new ChromecastPlayer(chromecastContext, logPlaySystem));
		}

		public IPlayer ChromecastPlayer { get; }
		public VideoPlayer VideoPlayer { get; }

		public IPlayer CurrentPlayer
		{
			get => player;
			 // On a real change, rebinding playerBinding moves the State handlers from
			 // InitializeBindings onto the new player, and both behaviors are pointed at it too.
			 set
			{
				if (player != value)
				{
					player = value;
					playerBinding.BindingSource = player;
					audioFocusChangedBehavior.Player = player;
					routeChangedBehavior.Player = player;
				}
			}
		}

		public KaraokePlayInfo CurrentPlayInfo
		{
			get => currentPlayInfo;
			 set
			{
				if (value != currentPlayInfo)
				{
					currentPlayInfo = value;
					NotifyPropertyChanged();
				}
			}
		}

		public KaraokeSong CurrentSong
		{
			get => currentSong;
			 // A non-null song also refreshes IsCurrentSongFavorite from its LikeStatus, while a
			 // null song leaves the previous flag in place.
			 set
			{
				if (value != currentSong)
				{
					currentSong = value;

					if (currentSong != null)
						IsCurrentSongFavorite = currentSong.LikeStatus == LikeStatus.Like;

					NotifyPropertyChanged();
				}
			}
		}

		public bool IsCurrentSongFavorite
		{
			get => isCurrentSongFavorite;
			 // Unlike the other setters, this notifies even when the value is unchanged.
			 set
			{
				isCurrentSongFavorite = value;
				NotifyPropertyChanged();
			}
		}

		public bool IsLoading
		{
			get => isLoading;
			 set
			{
				if (value != isLoading)
				{
					isLoading = value;
					NotifyPropertyChanged();
				}
			}
		}

		public bool IsPlayingAds
		{
			get => isPlayingAds;
			 set
			{
				if (value != isPlayingAds)
				{
					isPlayingAds = value;
					NotifyPropertyChanged();
				}
			}
		}

		public IImmutableList<ICellModel> ItemList
		{
			get => itemList;
			private set
			{
				itemList = value;
				NotifyPropertyChanged();
			}
		}

		public KaraokeMixType KaraokeMixType
		{
			get => karaokeMixType;
			// There is no change check, so every assignment writes settings. If ForcedLeadVocal is
			// on, any value is stored as Background: assigning Leadvocal yields Background and
			// HasLeadVocal false.
			set
			{
				karaokeMixType = featureService.HasFeature(Feature.ForcedLeadVocal) ? KaraokeMixType.Background : value;
				settings.HasLeadVocal = karaokeMixType == KaraokeMixType.Leadvocal;
				settings.StoreSettings();
			}
		}

		public KaraokeThemeType KaraokeThemeType
		{
			get => karaokeThemeType;
			// Same pattern as KaraokeMixType: with ForcedStandardKaraokeTheme on, assigning
			// Background yields Standard and UseBlackBackground false, and settings are stored on
			// every assignment.
			set
			{
				karaokeThemeType = featureService.HasFeature(Feature.ForcedStandardKaraokeTheme)
					? KaraokeThemeType.Standard
					: value;
				settings.UseBlackBackground = karaokeThemeType == KaraokeThemeType.Background;
				settings.StoreSettings();
			}
		}

		public bool SongQueueAutoScrollEnabled
		{
			get => songQueueAutoScrollEnabled;
			set
			{
				if (value != songQueueAutoScrollEnabled)
				{
					songQueueAutoScrollEnabled = value;
					NotifyPropertyChanged();
				}
			}
		}

		public int SongQueueListIndexOfCurrentSong
		{
			get => songQueueListIndexOfCurrentSong;
			// UpdateCellsModel runs before the field is overwritten so that it still receives the
			// old index and can clear that cell's IsCurrentSong flag.
			private set
			{
				if (value != songQueueListIndexOfCurrentSong)
				{
					UpdateCellsModel(songQueueListIndexOfCurrentSong, value);

					songQueueListIndexOfCurrentSong = value;
					NotifyPropertyChanged();
				}
			}
		}

		public int SongQueueListSongsCount
		{
			get => songQueueListSongsCount;
			set
			{
				if (value != songQueueListSongsCount)
				{
					songQueueListSongsCount = value;
					NotifyPropertyChanged();
				}
			}
		}

		public SongQueueRepeatType SongQueueRepeatState
		{
			get => songQueueRepeatState;
			set
			{
				if (value != songQueueRepeatState)
				{
					songQueueRepeatState = value;
					NotifyPropertyChanged();
				}
			}
		}

		public bool SongQueueShuffleEnabled
		{
			get => songQueueShuffleEnabled;
			set
			{
				if (value != songQueueShuffleEnabled)
				{
					songQueueShuffleEnabled = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Toggles between lead-vocal and background mixes when the current play info offers a
		/// lead-vocal mix, then reloads the song at the player's current time, keeping its playing
		/// or paused state.
		/// </summary>
		public void ChangeLeadVocal()
		{
			if (currentPlayInfo != null)
			{
				// With ForcedLeadVocal on, songs that are not Paid only show the paid-feature
				// popup.
				if (FeatureService.Service.HasFeature(Feature.ForcedLeadVocal))
				{
					if (currentPlayInfo.AssetAccess != KaraokeAssetAccess.Paid)
					{
						limitedFeaturePopup.ShowPaidFeaturePopup(LimitedPaidFeatureType.LeadVocals);
					}
					else
					{
						if (currentPlayInfo.AvailableMix.Contains(KaraokeMixType.Leadvocal))
						{
							// Assigns the field directly, which skips the setter: the
							// forced-feature override does not turn the choice back into
							// Background, and settings are not written.
							karaokeMixType = KaraokeMixType == KaraokeMixType.Leadvocal
								? KaraokeMixType.Background
								: KaraokeMixType.Leadvocal;

							if (CurrentSong != null)
								LoadKaraokeSong(currentSong, karaokeMixType, karaokeThemeType, !CurrentPlayer.IsPaused, CurrentPlayer.CurrentTime);
						}
					}
				}
				else
				{
					if (currentPlayInfo.AvailableMix.Contains(KaraokeMixType.Leadvocal))
					{
						// Goes through the setter here, so the new mix is also persisted.
						KaraokeMixType = KaraokeMixType == KaraokeMixType.Leadvocal
							? KaraokeMixType.Background
							: KaraokeMixType.Leadvocal;

						if (CurrentSong != null)
							LoadKaraokeSong(currentSong, karaokeMixType, karaokeThemeType, !CurrentPlayer.IsPaused, CurrentPlayer.CurrentTime);
					}
				}
			}
		}

		public void ChangeVideoSettings(KaraokeMixType mixType, KaraokeThemeType themeType)
		{
			// Both properties are assigned before a single reload, so the reload uses both values
			// after any feature forcing.
			KaraokeMixType = mixType;
			KaraokeThemeType = themeType;

			if (CurrentSong != null)
				LoadKaraokeSong(currentSong, karaokeMixType, karaokeThemeType, !CurrentPlayer.IsPaused, CurrentPlayer.CurrentTime);
		}

		/// <summary>
		/// Cycles None → RepeatAll → RepeatOneSong → None; any other value throws.
		/// </summary>
		public SongQueueRepeatType GetNextSongQueueRepeatType(SongQueueRepeatType currentSongQueueRepeatState)
		{
			switch (currentSongQueueRepeatState)
			{
				case SongQueueRepeatType.None:
					return SongQueueRepeatType.RepeatAll;
				case SongQueueRepeatType.RepeatAll:
					return SongQueueRepeatType.RepeatOneSong;
				case SongQueueRepeatType.RepeatOneSong:
					return SongQueueRepeatType.None;
				default:
					throw new NotImplementedException("PlayerModel.GetNextSongQueueRepeatType hasn't been implemented for " + currentSongQueueRepeatState.ToString());
			}
		}

        public override void OnCreate()
        {
            base.OnCreate();

            favoriteManager.FavoriteChanged += FavoriteChanged;

            // The setters apply feature forcing and write settings back, so a stored choice that
            // is now forbidden gets overwritten here.
            KaraokeMixType = settings.HasLeadVocal ? KaraokeMixType.Leadvocal : KaraokeMixType.Background;
            KaraokeThemeType = settings.UseBlackBackground ? KaraokeThemeType.Background : KaraokeThemeType.Standard;

            account.PropertyChanged += OnAccountPropertyChanged;
            appBackgroundManager.IsInBackgroundChanged += OnAppBackgroundStateChange;

            // Bindings are attached before the queue is initialized, but they only fire once a
            // player is bound via CurrentPlayer.
            InitializeBindings();
            InitializeSongQueue();
		}

		public void ReloadCurrentSong()
		{
			// If play info is already known it is reused without a new query; otherwise the song
			// is fetched again using the current mix and theme.
			if (CurrentSong != null)
			{
				if (CurrentPlayInfo != null)
					LoadVideo(CurrentSong, CurrentPlayInfo, !CurrentPlayer.IsPaused, CurrentPlayer.CurrentTime);
				else
					LoadKaraokeSong(CurrentSong, KaraokeMixType, KaraokeThemeType, !CurrentPlayer.IsPaused, CurrentPlayer.CurrentTime);
			}
		}

		/// <summary> Overrideable for testing </summary>
		protected virtual void InitializeBindings()
		{
			// Both handlers react to the same State property of whichever player is bound.
			playerBinding.Bind(nameof(IPlayer.State), OnLogAppRating);

			playerBinding.Bind(nameof(IPlayer.State), VideoPlayerOnStateChanged);
		}

		/// <summary> Overrideable for testing </summary>
		protected virtual void InitializeSongQueue()
		{
			// Resets all queue UI state before reading the queue.
			songQueueList = new List<ICellModel>();
			ItemList = songQueueList.ToImmutableList();

			songQueue.PropertyChanged += SongQueuePropertyChanged;

			SongQueueListIndexOfCurrentSong = -1;
			SongQueueListSongsCount = 0;
			SongQueueAutoScrollEnabled = true;
			SongQueueShuffleEnabled = false;
			SongQueueRepeatState = SongQueueRepeatType.None;

			// Builds the list, then simulates a CurrentSong change so the queue's existing current
			// song is located and loaded at startup.
			SongQueueChanged();
			SongQueuePropertyChanged(this, new PropertyChangedEventArgs(nameof(ISongQueue.CurrentSong)));
		}

		/// <summary>
		/// Unsubscribes every handler added in OnCreate and InitializeSongQueue, then pauses
		/// whatever player is current.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				appBackgroundManager.IsInBackgroundChanged -= OnAppBackgroundStateChange;
				songQueue.PropertyChanged -= SongQueuePropertyChanged;
				account.PropertyChanged -= OnAccountPropertyChanged;

				favoriteManager.FavoriteChanged -= FavoriteChanged;

				audioFocusChangedBehavior?.Dispose();
				routeChangedBehavior?.Dispose();
				playerBinding?.Dispose();
				// Nulled after disposal; CurrentPlayer still rebinds through this field, so the
				// property should not be set after Dispose.
				playerBinding = null;
				CurrentPlayer?.Pause();
			}

			base.Dispose(disposing);
		}

		void FavoriteChanged(object sender, FavoriteChangedEventArgs favoriteChangedEventArgs)
		{
			// Only the song currently loaded is updated; the song object's LikeStatus is changed
			// as well, so later reads of CurrentSong agree with the flag.
			if (CurrentSong?.ID == favoriteChangedEventArgs.ID)
			{
				IsCurrentSongFavorite = favoriteChangedEventArgs.LikeStatus == LikeStatus.Like;
				currentSong.LikeStatus = favoriteChangedEventArgs.LikeStatus;
			}
		}

		void LoadKaraokeSong(KaraokeSong karaokeSong,
			KaraokeMixType mixType,
			KaraokeThemeType themeType,
			bool playWhenReady,
			long? startPosition = null)
		{
			// The whole load runs as a posted action on the UI thread, so CurrentSong changes only
			// when that action runs, not when this method returns.
			UIThread.Post(() =>
			{
				// Cancelling first ensures an older request finishing late does not load over the
				// newer song.
				playPromise?.Cancel();

				if (karaokeSong == null)
					UIThread.Post(() => LoadVideo(null, null, playWhenReady, CurrentPlayer.CurrentTime));
				else
				{
					playPromise = remoteQuery.KaraokePlay(karaokeSong.ID, mixType, themeType);
					// LoadVideo is posted back to the UI thread because the promise callback may
					// arrive elsewhere. On failure the error is only displayed and the previous
					// video stays loaded.
					playPromise.OnThen += karaokePlayInfo => UIThread.Post(() => LoadVideo(karaokeSong, karaokePlayInfo, playWhenReady, startPosition));
					playPromise.OnOtherwise += error => { alertMessage.Display(error); };
				}

				CurrentSong = karaokeSong;
			});
		}

		void LoadVideo(KaraokeSong karaokeSong,
			KaraokePlayInfo playInfo,
			bool playWhenReady,
			long? startPosition = null)
		{
			// CurrentPlayInfo is set before the player loads, so VideoPlayerOnStateChanged logs
			// against this play info when the player reports Ready.
			CurrentPlayInfo = playInfo;
			CurrentPlayer.LoadVideo(karaokeSong, playInfo, playWhenReady, startPosition);
			singManager.SkipAutoPlayNextSong = false;
		}

		void OnAccountPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// A subscription change can change song icons and can make a stored mix or theme
			// forbidden, so both are re-evaluated.
			if (propertyChangedEventArgs.PropertyName == nameof(IAccount.SubscriptionPlan) ||
				propertyChangedEventArgs.PropertyName == nameof(IAccount.SubscriptionType))
			{
				UpdateSongTypeIcon();
				UpdateVideoSettingsIfNeeded();
			}

			if (propertyChangedEventArgs.PropertyName == nameof(IAccount.LogOnType))
			{
				// A guest logon disconnects Chromecast only while it is the active player.
				if (account.LogOnType == LogOnType.Guest && CurrentPlayer == ChromecastPlayer)
				{
					UIThread.Post(() =>
					{
						chromecastContext.Disconnect(true);
					});
				}
			}
		}

		void OnAppBackgroundStateChange(object sender, bool isInBackground)
		{
			// Local playback pauses in background; Chromecast keeps playing.
			if (isInBackground && CurrentPlayer != ChromecastPlayer)
				CurrentPlayer.Pause();
		}

		void OnLogAppRating()
		{
			// Ready marks a song start for rating purposes; either completion state counts as a
			// finished song; ErrorRetry adds time; the other handled states are ignored.
			switch (CurrentPlayer.State)
			{
				case PlayerState.Ready:
					appRatingManager.SetSongStart(currentSong);
					break;
				case PlayerState.Completed:
                case PlayerState.CompletedAfterSkipBackward:
					appRatingManager.OnSongCompleted();
					break;
				case PlayerState.ErrorRetry:
					appRatingManager.AddTime();
					break;
				case PlayerState.Idle:
					break;
				case PlayerState.ErrorStop:
					break;
			}
		}

		/// <summary>
		/// Rebuilds the cell list from the queue. Example: 3 songs with the second current and
		/// MaxSongs 5 gives three song cells (ItemType 1) plus one add-another cell (ItemType 2), a
		/// current index of 1 and a songs count of 3.
		/// </summary>
		void SongQueueChanged()
		{
			songQueueList.Clear();
			int indexOfCurrentSong = -1;

			foreach (var song in songQueue.Songs)
			{
				var kSong = new KaraokeSongCellModel(favoriteManager)
				{
					KaraokeSong = song,
					IsCurrentSong = song == songQueue.CurrentSong,
					WasPlayed = false,
					ItemType = 1
				};
				songQueueList.Add(kSong);

				if (kSong.IsCurrentSong)
					indexOfCurrentSong = songQueueList.Count - 1;
			}

			// This setter runs UpdateCellsModel against the old ItemList, because the new snapshot
			// is only published below.
			SongQueueListIndexOfCurrentSong = indexOfCurrentSong;
			SongQueueListSongsCount = songQueueList.Count;

			appRatingManager.QueueHandler(SongQueueListSongsCount);

			// The add-another cell is appended only while the queue is below its maximum, and it
			// is excluded from SongQueueListSongsCount.
			if (songQueueList.Count < songQueue.MaxSongs)
			{
				songQueueList.Add(new AddAnotherSongCellModel
				{
					SongQueueCount = songQueue.Songs.Count,
					MaxSongQueueSongs = songQueue.MaxSongs,
					ItemType = 2
				});
			}

			ItemList = songQueueList.ToImmutableList();
			// Applied again to the new snapshot: the current cell is flagged and the cells before
			// it are marked WasPlayed. In the example above, index 0 is played and index 1 is
			// current.
			UpdateCellsModel(-1, SongQueueListIndexOfCurrentSong);
			settings.StoreSongQueueSongIdList(songQueue.Songs.ToList());
			UpdateSongTypeIcon();
		}

		void SongQueuePropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArg)
		{
			if (propertyChangedEventArg.PropertyName == nameof(ISongQueue.CurrentSong))
			{
				var currentSongRef = songQueue.CurrentSong;
				var indexOfCurrentSong = -1;

				if (currentSongRef != null)
				{
					// Searches the published ItemList by reference; if the song is not found the
					// index stays -1.
					for (var i = 0; i < ItemList.Count; i++)
					{
						var cellModel = ItemList[i] as KaraokeSongCellModel;
						if (cellModel != null && cellModel.KaraokeSong == currentSongRef)
						{
							indexOfCurrentSong = i;
							break;
						}
					}
				}

				SongQueueListIndexOfCurrentSong = indexOfCurrentSong;

				// When the current song has changed
				Action afterAd = () =>
				{
					IsPlayingAds = false;
					var isPaidSong = currentSongRef?.AssetAccess == KaraokeAssetAccess.Paid;
					if (!isPaidSong && FeatureService.Service.HasFeature(Feature.ForcedLeadVocal))
					{
						KaraokeMixType = KaraokeMixType.Background;
					}
					LoadKaraokeSong(currentSongRef, karaokeMixType, karaokeThemeType, !singManager.SkipAutoPlayNextSong, 0);
				};

				// Ads are attempted only when the feature is on, a player exists and there is a
				// song to play; the load then runs as the ad manager's continuation.
				if (featureService.HasFeature(Feature.DisplayAds) && CurrentPlayer != null && currentSongRef != null)
				{
					IsPlayingAds = true;
					adsManager.TryPlayAdAndThen(afterAd);

					// Pause the current video unless something else got set, because the Chromecast starts playing unpaused medias. 
					if (CurrentPlayer != ChromecastPlayer)
						CurrentPlayer.Pause();
				}
				else
				{
					afterAd();
				}

				// Persists the queue position, or -1 when there is no current song.
				settings.StoreSongQueueCurrentSongIndex(currentSongRef == null ? -1 : songQueue.Songs.IndexOf(currentSongRef));
			}
			else if (propertyChangedEventArg.PropertyName == nameof(ISongQueue.MaxSongs))
			{
				// Only the add-another cell is updated; the list is not rebuilt, so whether that
				// cell is present is not rechecked here.
				foreach (ICellModel cellModel in songQueueList)
				{
					if (cellModel is AddAnotherSongCellModel addAnotherSongCellModel)
						addAnotherSongCellModel.MaxSongQueueSongs = songQueue.MaxSongs;
				}
			}
			else if (propertyChangedEventArg.PropertyName == nameof(ISongQueue.Songs))
			{
				SongQueueChanged();
			}
		}

		/// <summary>
		/// Out-of-range or -1 indexes are ignored, and non-song cells are skipped. With a current
		/// index of -1, every song cell gets WasPlayed false.
		/// </summary>
		void UpdateCellsModel(int indexOfSongListPreviousCurrentSong, int indexOfSongListCurrentSong)
		{
			if (indexOfSongListPreviousCurrentSong >= 0 && indexOfSongListPreviousCurrentSong < ItemList.Count)
			{
				var cellModel = ItemList[indexOfSongListPreviousCurrentSong] as KaraokeSongCellModel;
				if (cellModel != null)
				{
					cellModel.IsCurrentSong = false;
				}
			}

			if (indexOfSongListCurrentSong >= 0 && indexOfSongListCurrentSong < ItemList.Count)
			{
				var cellModel = ItemList[indexOfSongListCurrentSong] as KaraokeSongCellModel;
				if (cellModel != null)
				{
					cellModel.IsCurrentSong = true;
				}
			}

			for (var i = 0; i < ItemList.Count; i++)
			{
				var cellModel = ItemList[i] as KaraokeSongCellModel;
				if (cellModel != null)
				{
					cellModel.WasPlayed = i < indexOfSongListCurrentSong;
				}
			}
		}

		void UpdateSongTypeIcon()
		{
			if (ItemList != null)
			{
				foreach (var cellModel in ItemList)
				{
					if (cellModel is KaraokeSongCellModel kSongCellModel)
					{
						// The first argument is true whenever the subscription plan's numeric
						// value is nonzero; it is combined with each song's asset access to pick
						// its icon.
						kSongCellModel.IconType = SongIconTypeHelper.GetIconType((uint)account.SubscriptionPlan != 0, kSongCellModel.KaraokeSong.AssetAccess);
					}
				}
			}
		}

		/// <summary>
		/// Example: with ForcedLeadVocal on and the mix at Leadvocal while the theme is allowed,
		/// ChangeVideoSettings(Background, unchanged theme) reloads once; with nothing forbidden,
		/// nothing reloads.
		/// </summary>
		void UpdateVideoSettingsIfNeeded()
		{
			var isThereTypeToUpdate = false;

			var newMixType = karaokeMixType;
			if (featureService.HasFeature(Feature.ForcedLeadVocal) && karaokeMixType == KaraokeMixType.Leadvocal)
			{
				newMixType = KaraokeMixType.Background;
				isThereTypeToUpdate = true;
			}

			var newThemeType = KaraokeThemeType;
			if (featureService.HasFeature(Feature.ForcedStandardKaraokeTheme) &&
				karaokeThemeType == KaraokeThemeType.Background)
			{
				newThemeType = KaraokeThemeType.Standard;
				isThereTypeToUpdate = true;
			}

			// Need to set the MixType and ThemeType independently then one LoadVideo so that both are set before the KPM is loaded
			if (isThereTypeToUpdate)
			{
				ChangeVideoSettings(newMixType, newThemeType);
			}
		}

		void VideoPlayerOnStateChanged()
		{
			// IsLoading is true only while the state is Loading; any other state clears it.
			var state = CurrentPlayer.State;

			IsLoading = state == PlayerState.Loading;
			switch (state)
			{
				// Ready requests audio focus and starts play logging; the stopping states end the
				// log; ErrorStop and Loading leave the log as it is.
				case PlayerState.Ready:
					{
						audioManager.RequestFocus();
						logPlaySystem.StartLog(CurrentPlayInfo);
						break;
					}
				case PlayerState.Completed:
				case PlayerState.CompletedAfterSkipBackward:
				case PlayerState.Idle:
				case PlayerState.Paused:
				case PlayerState.ErrorRetry:
					{
						logPlaySystem.StopLog();
						break;
					}
				case PlayerState.ErrorStop:
					break;
				case PlayerState.Loading:
					break;
			}
		}
	}
}
