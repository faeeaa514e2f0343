/*
 * Keeps the state of the karaoke player screen: the current song, the play info fetched for it,
 * the song queue shown as a list of cells, and which of three players (the device's video player,
 * Chromecast or DLNA) plays it. A change of the queue's current song goes through
 * SongQueuePropertyChanged. That handler may play a preroll ad, then calls LoadKaraokeSong, which
 * asks remoteQuery for play info and hands the result to LoadVideo on the UI thread, and LoadVideo
 * passes it to CurrentPlayer. State changes of whichever player is current come back through
 * playerBinding and drive the loading flag, audio focus, play logging and app-rating tracking.
 * OnCreate must run before the model is used, since it subscribes the handlers, restores mix and
 * theme from settings and builds the queue list. Dispose removes those subscriptions and pauses
 * the player.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Cyrodor.Chromecast.Context;
using SyviRen.Core.Ads;
using SyviRen.Core.Cast;
using SyviRen.Core.Constants;
using SyviRen.Core.Features;
using SyviRen.Core.Component;
using SyviRen.Core.Logging.Play;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.Player;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.List.Model;
using IAccount = SyviRen.Core.Accounts.IAccount;
using IAudioFocusManager = Cyrodor.Audio.Core.Session.IAudioFocusManager;
using IAlertMessage = SyviRen.Core.Errors.IAlertMessage;

namespace SyviRen.Core.Model
{
	/// <summary>
	/// ItemList holds one KaraokeSongCellModel per queued song, followed by an
	/// AddAnotherSongCellModel while the queue has room for more songs.
	/// </summary>
	public class PlayerModel : Cyrodor.UI.Core.API.ViewModel.Model, Cyrodor.UI.Core.API.ViewModel.IListable<ICellModel>
	{
		#region Event Declarations

		/// <summary>
		/// GetNextSongQueueRepeatType cycles these in declaration order and wraps from
		/// RepeatOneSong back to None; the class only stores the chosen value and reports the
		/// change.
		/// </summary>
		public enum SongQueueRepeatType
		{
			None,
			RepeatAll,
			RepeatOneSong
		}

		#endregion

		#region Member Variables

		private readonly IAccount account;
		private readonly IAdsManager adsManager;
		private readonly IAlertMessage alertMessage;
		private readonly IAppBackgroundManager appBackgroundManager;
		private readonly IAppRatingManager appRatingManager;
		private readonly PlayerOnAudioFocusChangedBehavior audioFocusChangedBehavior;
		private readonly IAudioFocusManager audioManager;
		private readonly IFavoriteManager favoriteManager;
		private readonly IFeatureService featureService;
		private readonly ILimitedFeaturePopup limitedFeaturePopup;
		private readonly ICastDeviceManager castDeviceManager;
		private readonly ILogPlaySystem logPlaySystem;
		private readonly IRemoteQuery remoteQuery;
		private readonly PlayerOnRouteChangedBehavior routeChangedBehavior;
		private readonly AppSettings settings;
		private readonly ISingManager singManager;
		private readonly ISongQueue songQueue;
		/// <summary>
		/// Null until play info arrives for a song, and set back to null when LoadVideo runs
		/// without a song.
		/// </summary>
		private KaraokePlayInfo currentPlayInfo;
		private KaraokeSong currentSong;
		private bool isCurrentSongFavorite;
		private bool isLoading;
		private bool isPlayingAds;
		/// <summary>
		/// Immutable snapshot of songQueueList for the view; it is replaced whole, but it shares
		/// its cell objects with songQueueList, so flag changes on a cell show up in both.
		/// </summary>
		private IImmutableList<ICellModel> itemList;
		private KaraokeMixType karaokeMixType;
		private KaraokeThemeType karaokeThemeType;
		private IPlayer player;
		/// <summary>
		/// CurrentPlayer's setter points this binding at the new player, so the State handlers
		/// bound in InitializeBindings follow whichever player is current without being bound
		/// again.
		/// </summary>
		private Binding playerBinding = new Binding();
		/// <summary>
		/// The pending play-info request; LoadKaraokeSong cancels it before starting another.
		/// </summary>
		private Promise<KaraokePlayInfo, Error> playPromise;
		private bool songQueueAutoScrollEnabled;
		private List<ICellModel> songQueueList;
		/// <summary>
		/// Index into ItemList of the current song's cell, or -1 when no cell matches.
		/// </summary>
		private int songQueueListIndexOfCurrentSong = -1;
		private int songQueueListSongsCount;
		private SongQueueRepeatType songQueueRepeatState;
		private bool songQueueShuffleEnabled;

		#endregion

		#region Constructor

		public PlayerModel(IUIThreadQueue uiThread, IAccount account, IAlertMessage alertMessage, IAppBackgroundManager appBackgroundManager,
			IAppRatingManager appRatingManager, PlayerOnAudioFocusChangedBehavior audioFocusChangedBehavior,
			IAudioFocusManager audioManager, ISingManager singManager, IFavoriteManager favoriteManager,
			ILogPlaySystem logPlaySystem, IRemoteQuery remoteQuery, PlayerOnRouteChangedBehavior routeChangedBehavior,
			ISongQueue songQueue, AppSettings settings, IChromecastContext chromecastContext,
			IAdsManager adsManager, IFeatureService featureService, ILimitedFeaturePopup limitedFeaturePopup,
			IDeviceId deviceId, IDLNAPlayerManager dlnaPlayerManager,
			ICastDeviceManager castDeviceManager) : base(uiThread)
		{
			// Data members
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
			this.adsManager = InstanceHolder.Hold(adsManager);
			this.featureService = InstanceHolder.Hold(featureService);
			this.limitedFeaturePopup = InstanceHolder.Hold(limitedFeaturePopup);
			this.castDeviceManager = InstanceHolder.Hold(castDeviceManager);

			// Setup Client Players
			VideoPlayer = InstanceHolder.Hold(new VideoPlayer(UIThread, logPlaySystem));
			// chromecastContext, deviceId and dlnaPlayerManager are not kept as fields; they are
			// only used to build these players.
			ChromecastPlayer = InstanceHolder.Hold(new ChromecastPlayer(chromecastContext, logPlaySystem));
			DLNAPlayer = InstanceHolder.Hold(new DLNAPlayer(dlnaPlayerManager, logPlaySystem, deviceId, uiThread));
			// The device's own player plays until a cast device takes over.
			CurrentPlayer = VideoPlayer;
		}

		#endregion

		#region Client Properties

		public IPlayer DLNAPlayer { get; }
		public IPlayer ChromecastPlayer { get; }
		public VideoPlayer VideoPlayer { get; }

		/// <summary>
		/// Falls back to the enum's zero value when no player is set.
		/// </summary>
		public CastingType CastingType => CurrentPlayer?.CastingType ?? 0;

		public IPlayer CurrentPlayer
		{
			get => player;
			// Only this setter moves the binding and the audio-focus and route behaviours onto a
			// new player; it does not pause the old one, so callers such as
			// OnCastDeviceManagerPropertyChanged pause it first.
			set
			{
				if (ReferenceEquals(player, value))
				{
					return;
				}

				player = value;
				playerBinding.BindingSource = player;
				audioFocusChangedBehavior.Player = player;
				routeChangedBehavior.Player = player;
				NotifyPropertyChanged(nameof(CurrentPlayer));
			}
		}

		public KaraokePlayInfo CurrentPlayInfo
		{
			get => currentPlayInfo;
			set
			{
				if (value == currentPlayInfo)
				{
					return;
				}

				currentPlayInfo = value;
				NotifyPropertyChanged(nameof(CurrentPlayInfo));
			}
		}

		/// <summary>
		/// Setting null leaves IsCurrentSongFavorite at its previous value; a non-null song copies
		/// its LikeStatus into the flag.
		/// </summary>
		public KaraokeSong CurrentSong
		{
			get => currentSong;
			set
			{
				if (value == currentSong)
				{
					return;
				}
				currentSong = value;
				if (currentSong != null)
				{
					IsCurrentSongFavorite = currentSong.LikeStatus == LikeStatus.Liked;
				}
				NotifyPropertyChanged(nameof(CurrentSong));
			}
		}

		public bool IsCurrentSongFavorite
		{
			get => isCurrentSongFavorite;
			// Unlike the other setters this one has no equality check, so it notifies on every
			// assignment.
			set
			{
				isCurrentSongFavorite = value;
				NotifyPropertyChanged(nameof(IsCurrentSongFavorite));
			}
		}

		public bool IsLoading
		{
			get => isLoading;
			set
			{
				if (value == isLoading)
				{
					return;
				}

				isLoading = value;
				NotifyPropertyChanged(nameof(IsLoading));
			}
		}

		public bool IsPlayingAds
		{
			get => isPlayingAds;
			set
			{
				if (value == isPlayingAds)
				{
					return;
				}

				isPlayingAds = value;
				NotifyPropertyChanged(nameof(IsPlayingAds));
			}
		}

		// IListable
		public IImmutableList<ICellModel> ItemList
		{
			get => itemList;
			private set
			{
				itemList = value;
				NotifyPropertyChanged(nameof(ItemList));
			}
		}

		public KaraokeMixType KaraokeMixType
		{
			get => karaokeMixType;
			// With the LeadVocalUnavailable feature any value is stored as AMix, so setting CMix
			// then leaves HasLeadVocal false. Every assignment saves settings, and no property
			// change is raised.
			set
			{
				karaokeMixType = featureService.HasFeature(Feature.LeadVocalUnavailable) ? KaraokeMixType.AMix : value;
				settings.HasLeadVocal = karaokeMixType == KaraokeMixType.CMix;
				settings.StoreSettings();
			}
		}

		public KaraokeThemeType KaraokeThemeType
		{
			get => karaokeThemeType;
			// With VideoBackgroundDisabled any value becomes Animated; UseBlackBackground is true
			// only for Black, and settings are saved on every assignment.
			set
			{
				karaokeThemeType = featureService.HasFeature(Feature.VideoBackgroundDisabled) ? KaraokeThemeType.Animated : value;
				settings.UseBlackBackground = karaokeThemeType == KaraokeThemeType.Black;
				settings.StoreSettings();
			}
		}

		public bool SongQueueAutoScrollEnabled
		{
			get => songQueueAutoScrollEnabled;
			set
			{
				if (value == songQueueAutoScrollEnabled)
				{
					return;
				}

				songQueueAutoScrollEnabled = value;
				NotifyPropertyChanged(nameof(SongQueueAutoScrollEnabled));
			}
		}

		public int SongQueueListIndexOfCurrentSong
		{
			get => songQueueListIndexOfCurrentSong;
			private set
			{
				if (value == songQueueListIndexOfCurrentSong)
				{
					return;
				}

				// Runs before the field changes so the old index can still be cleared. For
				// example, moving from 2 to 3 clears cell 2's current flag, sets cell 3's, and
				// marks cells 0 to 2 as played.
				UpdateCellsModel(songQueueListIndexOfCurrentSong, value);
				songQueueListIndexOfCurrentSong = value;
				NotifyPropertyChanged(nameof(SongQueueListIndexOfCurrentSong));
			}
		}

		public int SongQueueListSongsCount
		{
			get => songQueueListSongsCount;
			set
			{
				if (value == songQueueListSongsCount)
				{
					return;
				}

				songQueueListSongsCount = value;
				NotifyPropertyChanged(nameof(SongQueueListSongsCount));
			}
		}

		public SongQueueRepeatType SongQueueRepeatState
		{
			get => songQueueRepeatState;
			set
			{
				if (value == songQueueRepeatState)
				{
					return;
				}

				songQueueRepeatState = value;
				NotifyPropertyChanged(nameof(SongQueueRepeatState));
			}
		}

		public bool SongQueueShuffleEnabled
		{
			get => songQueueShuffleEnabled;
			set
			{
				if (value == songQueueShuffleEnabled)
				{
					return;
				}

				songQueueShuffleEnabled = value;
				NotifyPropertyChanged(nameof(SongQueueShuffleEnabled));
			}
		}
		#endregion

		#region Client Methods

		/// <summary>
		/// Toggles between AMix and CMix only when the play info offers CMix, then reloads the song
		/// at the player's current time, keeping it playing or paused.
		/// </summary>
		public void ChangeLeadVocal()
		{
			if (currentPlayInfo == null)
			{
				return;
			}

			if (FeatureService.Service.HasFeature(Feature.LeadVocalUnavailable))
			{
				// Under LeadVocalUnavailable, only songs in the subscription may switch; any other
				// song shows the paid-feature popup instead.
				if (currentPlayInfo.AssetAccess != KaraokeAssetAccess.InSubscription)
				{
					limitedFeaturePopup.ShowPaidFeaturePopup(LimitedPaidFeatureType.LeadVocals);
					return;
				}

				if (!currentPlayInfo.AvailableMix.Contains(KaraokeMixType.CMix))
				{
					return;
				}

				// Writes the field directly because the setter would force AMix under this feature
				// and undo the toggle; settings are not saved on this path.
				karaokeMixType = KaraokeMixType == KaraokeMixType.CMix ? KaraokeMixType.AMix : KaraokeMixType.CMix;
			}
			else
			{
				if (!currentPlayInfo.AvailableMix.Contains(KaraokeMixType.CMix))
				{
					return;
				}

				KaraokeMixType = KaraokeMixType == KaraokeMixType.CMix ? KaraokeMixType.AMix : KaraokeMixType.CMix;
			}

			if (CurrentSong != null)
			{
				LoadKaraokeSong(currentSong, karaokeMixType, karaokeThemeType, CurrentPlayer.IsPaused == false, CurrentPlayer.CurrentTime);
			}
		}

		/// <summary>
		/// The setters may replace the requested values according to the features, and the reload
		/// uses the values they actually stored.
		/// </summary>
		public void ChangeVideoSettings(KaraokeMixType mixType, KaraokeThemeType themeType)
		{
			KaraokeMixType = mixType;
			KaraokeThemeType = themeType;
			if (CurrentSong != null)
			{
				LoadKaraokeSong(currentSong, karaokeMixType, karaokeThemeType, CurrentPlayer.IsPaused == false, CurrentPlayer.CurrentTime);
			}
		}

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
			}

			// Reached only for a value outside the three declared members.
			throw new NotImplementedException($"{nameof(PlayerModel)}.{nameof(GetNextSongQueueRepeatType)} " +
			                                  $"hasn't been implemented for {currentSongQueueRepeatState}");
		}

		public override void OnCreate()
		{
			base.OnCreate();
			favoriteManager.FavoriteChanged += FavoriteChanged;
			// Mix and theme are restored before InitializeSongQueue, because that call loads the
			// queue's current song with these values; the setters also write them back to
			// settings.
			KaraokeMixType = settings.HasLeadVocal ? KaraokeMixType.CMix : KaraokeMixType.AMix;
			KaraokeThemeType = settings.UseBlackBackground ? KaraokeThemeType.Black : KaraokeThemeType.Animated;
			account.PropertyChanged += OnAccountPropertyChanged;
			castDeviceManager.PropertyChanged += OnCastDeviceManagerPropertyChanged;
			appBackgroundManager.IsInBackgroundChanged += OnAppBackgroundStateChange;
			// Bindings are set before the queue is initialized, so the state changes caused by the
			// first load reach the handlers.
			InitializeBindings();
			InitializeSongQueue();
		}

		/// <summary>
		/// Reuses the fetched play info when there is one, so no new request is made; otherwise it
		/// fetches play info again. Both paths keep position and play/pause state.
		/// </summary>
		public void ReloadCurrentSong()
		{
			if (CurrentSong != null)
			{
				if (CurrentPlayInfo != null)
				{
					LoadVideo(CurrentSong, CurrentPlayInfo, CurrentPlayer.IsPaused == false, CurrentPlayer.CurrentTime);
				}
				else
				{
					LoadKaraokeSong(CurrentSong, KaraokeMixType, KaraokeThemeType, CurrentPlayer.IsPaused == false, CurrentPlayer.CurrentTime);
				}
			}
		}

		protected virtual void InitializeBindings()
		{
			// Both handlers react to State, in this order: app-rating tracking first, then loading
			// flag, audio focus and logging.
			playerBinding.Bind(nameof(IPlayer.State), OnLogAppRating);
			playerBinding.Bind(nameof(IPlayer.State), VideoPlayerOnStateChanged);
		}

		protected virtual void InitializeSongQueue()
		{
			songQueueList = new List<ICellModel>();
			// An empty snapshot is set first so ItemList is non-null before SongQueueChanged and
			// UpdateCellsModel read it.
			ItemList = songQueueList.ToImmutableList();
			songQueue.PropertyChanged += SongQueuePropertyChanged;
			// UI defaults
			SongQueueListIndexOfCurrentSong = -1;
			SongQueueListSongsCount = 0;
			SongQueueAutoScrollEnabled = true;
			SongQueueShuffleEnabled = false;
			SongQueueRepeatState = SongQueueRepeatType.None;
			SongQueueChanged();
			// Runs the current-song handler by hand so the song the queue already points at is
			// loaded, or the player is reset when the queue has none.
			SongQueuePropertyChanged(this, new PropertyChangedEventArgs(nameof(SongQueue.CurrentSong)));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes each subscription OnCreate added; the three players themselves are only
				// paused here, not disposed.
				appBackgroundManager.IsInBackgroundChanged -= OnAppBackgroundStateChange;
				songQueue.PropertyChanged -= SongQueuePropertyChanged;
				account.PropertyChanged -= OnAccountPropertyChanged;
				castDeviceManager.PropertyChanged -= OnCastDeviceManagerPropertyChanged;
				favoriteManager.FavoriteChanged -= FavoriteChanged;
				audioFocusChangedBehavior?.Dispose();
				routeChangedBehavior?.Dispose();
				playerBinding?.Dispose();
				playerBinding = null;
				CurrentPlayer?.Pause();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Event Handlers

		private void FavoriteChanged(object sender, FavoriteChangedEventArgs favoriteChangedEventArgs)
		{
			// Only events for the current song's ID update the flag and the song's stored
			// LikeStatus.
			if (CurrentSong?.ID != favoriteChangedEventArgs.ID)
			{
				return;
			}

			IsCurrentSongFavorite = favoriteChangedEventArgs.LikeStatus == LikeStatus.Liked;
			currentSong.LikeStatus = favoriteChangedEventArgs.LikeStatus;
		}

		#endregion

		#region Private Methods

		private void LoadKaraokeSong(KaraokeSong karaokeSong, KaraokeMixType mixType, KaraokeThemeType themeType, bool playWhenReady, long? startPosition = null)
		{
			// All the work is posted to the UI thread; CurrentSong is set there right away, before
			// the play info arrives.
			UIThread.Post(() =>
			{
				playPromise?.Cancel();
				if (karaokeSong == null)
				{
					// With no song, LoadVideo clears CurrentPlayInfo and resets the player instead
					// of loading a video.
					UIThread.Post(() => LoadVideo(null, null, false, CurrentPlayer.CurrentTime));
				}
				else
				{
					playPromise = remoteQuery.KaraokePlay(karaokeSong.ID, mixType, themeType);
					// The song, play flag and start position are captured per call, and LoadVideo
					// uses whichever player is current when it runs, so a player switch while
					// waiting still lands on the new player.
					playPromise.OnThen += karaokePlayInfo => UIThread.Post(() => LoadVideo(karaokeSong, karaokePlayInfo, playWhenReady, startPosition));
					playPromise.OnOtherwise += error => { alertMessage.Display(error); };
				}
				CurrentSong = karaokeSong;
			});
		}

		/// <summary>
		/// CurrentPlayInfo is set before the player is told to load.
		/// </summary>
		private void LoadVideo(KaraokeSong karaokeSong, KaraokePlayInfo playInfo, bool playWhenReady, long? startPosition = null)
		{
			CurrentPlayInfo = playInfo;
			if (karaokeSong == null)
			{
				CurrentPlayer.Reset();
			}
			else
			{
				CurrentPlayer.LoadVideo(karaokeSong, playInfo, playWhenReady, startPosition);
			}

			// Cleared after every load, so the next queue advance plays automatically unless
			// something sets the flag again.
			singManager.SkipAutoPlayNextSong = false;
		}

		private void OnAccountPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// A change of plan or type recomputes the song icons and may force mix or theme back
			// to allowed values, which reloads the song.
			if (propertyChangedEventArgs.PropertyName == nameof(account.SubscriptionPlan) || propertyChangedEventArgs.PropertyName == nameof(account.SubscriptionType))
			{
				UpdateSongTypeIcon();
				UpdateVideoSettingsIfNeeded();
			}

			// Logging out while a cast player is current disconnects the cast device, posted to
			// the UI thread.
			if (propertyChangedEventArgs.PropertyName == nameof(account.LogOnType) && account.LogOnType == LogOnType.None)
			{
				if (CurrentPlayer != VideoPlayer)
				{
					UIThread.Post(() =>
					{
						castDeviceManager.Disconnect();
					});
				}
			}
		}

		/// <summary>
		/// A session with the selected cast device plays there, and without one the device's own
		/// player plays. The song goes on at its position, playing or paused, as ReloadCurrentSong
		/// reloads it.
		/// </summary>
		private void OnCastDeviceManagerPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			if (propertyChangedEventArgs.PropertyName != nameof(ICastDeviceManager.CastState))
			{
				return;
			}

			// For example, an established session with a DLNA device picks DLNAPlayer, another
			// device picks ChromecastPlayer, and any other cast state picks VideoPlayer.
			var device = castDeviceManager.CastState == CastState.SessionEstablished ? castDeviceManager.SelectedDevice : null;
			IPlayer nextPlayer = device == null ? VideoPlayer : device.PlaybackType == PlaybackType.DLNA ? DLNAPlayer : ChromecastPlayer;
			if (ReferenceEquals(nextPlayer, CurrentPlayer))
			{
				return;
			}

			// Play state and position are read before Pause, which would otherwise change
			// IsPaused.
			var playWhenReady = CurrentPlayer.IsPaused == false;
			var position = CurrentPlayer.CurrentTime;
			CurrentPlayer.Pause();
			CurrentPlayer = nextPlayer;
			// Without play info yet, no reload is needed here: the pending LoadVideo will use the
			// new CurrentPlayer.
			if (CurrentSong != null && CurrentPlayInfo != null)
			{
				LoadVideo(CurrentSong, CurrentPlayInfo, playWhenReady, position);
			}
		}

		private void OnAppBackgroundStateChange(object sender, bool isInBackground)
		{
			// Only the local player on Android is paused; a cast player keeps playing while the
			// app is in the background.
			if (isInBackground && CurrentPlayer == VideoPlayer && DeviceUtils.Platform == Platform.Android)
			{
				CurrentPlayer.Pause();
			}
		}

		private void OnLogAppRating()
		{
			// Playing starts tracking the song, Empty and Ended count it as completed, Paused adds
			// the time played; the other states are ignored.
			switch (CurrentPlayer.State)
			{
				case PlayerState.Playing:
					appRatingManager.SetSongStart(currentSong);
					break;

				case PlayerState.Empty:
				case PlayerState.Ended:
					appRatingManager.OnSongCompleted();
					break;

				case PlayerState.Paused:
					appRatingManager.AddTime();
					break;

				case PlayerState.Error:
					break;

				case PlayerState.Buffering:
					break;
			}
		}

		/// <summary>
		/// Rebuilds every cell from the queue. For example, with MaxSongs 10 and three songs where
		/// the second is current, cells 0 to 2 are songs, cell 3 is the add-song cell, the current
		/// index is 1 and cell 0 is marked played.
		/// </summary>
		private void SongQueueChanged()
		{
			songQueueList.Clear();
			var indexOfSongListCurrentSong = -1;
			foreach (var song in songQueue.Songs)
			{
				var cell = new KaraokeSongCellModel(favoriteManager)
				{
					KaraokeSong = song,
					IsCurrentSong = ReferenceEquals(song, songQueue.CurrentSong),
					WasPlayed = false,
					ItemType = ItemType.Song
				};
				songQueueList.Add(cell);
				if (cell.IsCurrentSong)
				{
					indexOfSongListCurrentSong = songQueueList.Count - 1;
				}
			}

			SongQueueListSongsCount = songQueueList.Count;
			appRatingManager.QueueHandler(SongQueueListSongsCount);

			// songQueueList holds only song cells at this point, so this compares the song count
			// with the limit.
			if (songQueueList.Count < songQueue.MaxSongs)
			{
				songQueueList.Add(new AddAnotherSongCellModel
				{
					SongQueueCount = songQueue.Songs.Count,
					MaxSongQueueSongs = songQueue.MaxSongs,
					ItemType = ItemType.AddSong
				});
			}

			ItemList = songQueueList.ToImmutableList();
			// Called explicitly because the setter below returns early when the index is
			// unchanged, and the new cells would then never get their played flags.
			UpdateCellsModel(-1, indexOfSongListCurrentSong);
			SongQueueListIndexOfCurrentSong = indexOfSongListCurrentSong;

			// Saves the queue's song list to settings, and refreshes icons because the new cells
			// have none set yet.
			settings.StoreSongQueueSongIdList(songQueue.Songs.ToList());
			UpdateSongTypeIcon();
		}

		private void SongQueuePropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArg)
		{
			// Handles three kinds of change: the current song, the queue limit, and the song list.
			if (propertyChangedEventArg.PropertyName == nameof(SongQueue.CurrentSong))
			{
				var currentSongRef = songQueue.CurrentSong;

				var indexOfSongListCurrentSong = -1;
				if (currentSongRef != null)
				{
					// Finds the first song cell whose song equals the queue's current song; it
					// stays -1 when there is none or no cell matches.
					for (var i = 0; i < ItemList.Count; i++)
					{
						if (ItemList[i] is KaraokeSongCellModel cell && cell.KaraokeSong == currentSongRef)
						{
							indexOfSongListCurrentSong = i;
							break;
						}
					}
				}

				SongQueueListIndexOfCurrentSong = indexOfSongListCurrentSong;

				// The load step, run either right away or after the preroll ad finishes.
				void Action()
				{
					IsPlayingAds = false;
					if (currentSongRef?.AssetAccess != KaraokeAssetAccess.InSubscription && FeatureService.Service.HasFeature(Feature.LeadVocalUnavailable))
					{
						KaraokeMixType = KaraokeMixType.AMix;
					}

					// Starts at position 0, and plays unless SkipAutoPlayNextSong is set.
					LoadKaraokeSong(currentSongRef, KaraokeMixType, karaokeThemeType, singManager.SkipAutoPlayNextSong == false, 0);
				}

				// An ad is tried only with the AdsPreroll feature, a player and a song; the local
				// player is paused first unless it has already ended, and cast players are left as
				// they are.
				if (featureService.HasFeature(Feature.AdsPreroll) && CurrentPlayer != null && currentSongRef != null)
				{
					IsPlayingAds = true;
					if (CurrentPlayer == VideoPlayer && CurrentPlayer.State != PlayerState.Ended)
					{
						CurrentPlayer.Pause();
					}

					adsManager.TryPlayAdAndThen(Action);
				}
				else
				{
					Action();
				}

				// Saves the song's position in the queue, or -1 when there is none; this runs
				// before Action when the ad delays it.
				settings.StoreSongQueueCurrentSongIndex(currentSongRef == null ? -1 : songQueue.Songs.IndexOf(currentSongRef));
			}
			else if (propertyChangedEventArg.PropertyName == nameof(songQueue.MaxSongs))
			{
				// Only updates the limit on the existing add-song cell; the list is not rebuilt
				// here.
				foreach (var cell in songQueueList)
				{
					if (cell is AddAnotherSongCellModel addAnotherSongCellModel)
					{
						addAnotherSongCellModel.MaxSongQueueSongs = songQueue.MaxSongs;
					}
				}
			}
			else if (propertyChangedEventArg.PropertyName == nameof(SongQueue.Songs))
			{
				SongQueueChanged();
			}
		}

		private void UpdateCellsModel(int indexOfSongListPreviousCurrentSong, int indexOfSongListCurrentSong)
		{
			// Indexes outside ItemList are skipped, so -1 means no cell.
			if (indexOfSongListPreviousCurrentSong >= 0 && indexOfSongListPreviousCurrentSong < ItemList.Count)
			{
				if (ItemList[indexOfSongListPreviousCurrentSong] is KaraokeSongCellModel cell)
				{
					cell.IsCurrentSong = false;
				}
			}

			if (indexOfSongListCurrentSong >= 0 && indexOfSongListCurrentSong < ItemList.Count)
			{
				if (ItemList[indexOfSongListCurrentSong] is KaraokeSongCellModel cell)
				{
					cell.IsCurrentSong = true;
				}
			}

			// Each song cell before the current index counts as played; with index -1 none are.
			for (var i = 0; i < ItemList.Count; i++)
			{
				if (ItemList[i] is KaraokeSongCellModel cell)
				{
					cell.WasPlayed = i < indexOfSongListCurrentSong;
				}
			}
		}

		private void UpdateSongTypeIcon()
		{
			if (ItemList != null)
			{
				foreach (var cell in ItemList)
				{
					if (cell is KaraokeSongCellModel songCellModel)
					{
						// Each icon depends on whether the plan is Premium or PremiumTrial and on
						// the song's asset access.
						songCellModel.IconType = SongIconTypeHelper.GetIconType(account.SubscriptionPlan == SubscriptionPlan.Premium || account.SubscriptionPlan == SubscriptionPlan.PremiumTrial, songCellModel.KaraokeSong.AssetAccess);
					}
				}
			}
		}

		private void UpdateVideoSettingsIfNeeded()
		{
			var settingsWasChanged = false;
			var nextVideoMixType = karaokeMixType;
			// For example, with LeadVocalUnavailable and CMix selected, the mix becomes AMix and
			// ChangeVideoSettings reloads the song.
			if (featureService.HasFeature(Feature.LeadVocalUnavailable) && karaokeMixType == KaraokeMixType.CMix)
			{
				nextVideoMixType = KaraokeMixType.AMix;
				settingsWasChanged = true;
			}

			var nextVideoThemeType = KaraokeThemeType;
			if (featureService.HasFeature(Feature.VideoBackgroundDisabled) && karaokeThemeType == KaraokeThemeType.Black)
			{
				nextVideoThemeType = KaraokeThemeType.Animated;
				settingsWasChanged = true;
			}

			if (settingsWasChanged)
			{
				ChangeVideoSettings(nextVideoMixType, nextVideoThemeType);
			}
		}

		private void VideoPlayerOnStateChanged()
		{
			// IsLoading mirrors the Loading state.
			IsLoading = CurrentPlayer.State == PlayerState.Loading;

			switch (CurrentPlayer.State)
			{
				case PlayerState.Playing:
					// Playing requests audio focus and starts the play log for the current play
					// info; the stopped and idle states below end the log.
					audioManager.RequestFocus();
					logPlaySystem.StartLog(CurrentPlayInfo);
					break;

				case PlayerState.Empty:
				case PlayerState.Error:
				case PlayerState.Paused:
				case PlayerState.Loaded:
				case PlayerState.Ended:
					logPlaySystem.StopLog();
					break;

				case PlayerState.Buffering:
					break;

				case PlayerState.Loading:
					break;

				case PlayerState.Seeking:
					break;

				case PlayerState.SeekCompleted:
					break;
			}
		}
		#endregion
	}
}
