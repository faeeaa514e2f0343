/*
 * Awards rating points for user actions (liking songs, searching, membership, listening to
 * non-streamed songs, building a long queue) and stops counting once the score reaches 75. Each
 * action is counted per Sender until its CountToUnlock is reached. Then its points go to the
 * rating service and its bit is set in a flag mask. Counts and mask are saved as JSON through
 * AppSettings after every counted action and restored in the constructor. Song listening uses an
 * order of calls: SetSongStart, then AddTime on each pause, then OnSongCompleted to judge whether
 * enough of the song was heard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using SyviRen.Core.API;
using SyviRen.Core.Implementation;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Rating;
using Cyrodor.UI.Core.API.Utils;
using LikeStatus = Communication.Galaxie.LikeStatus;
using KaraokeAssetAccess = Communication.Galaxie.KaraokeAssetAccess;

namespace SyviRen.UI.Core.API
{
    public class AppRatingManager : IAppRatingManager, IDisposable
    {
        /// <summary>
        ///     Count to reach for FAVORITE and PLAYED flags to be seen as unlocked (3 SUCCESS)
        /// </summary>
        private const int FAVORITE_COUNT = 3;

        /// <summary>
        ///     Count to reach for MEMBER
        ///     flags to be seen as unlocked (1 SUCCESS)
        /// </summary>
        private const int MEMBER_COUNT = 1;

        /// <summary>
        ///     Count to reach for PLAYED flags to be seen as unlocked (3 SUCCESS)
        /// </summary>
        private const int PLAYED_COUNT = 3;

        /// <summary>
        ///     Count to reach for PLAY_PURCHASE and SEARCH flags to be seen as unlocked (1 SUCCESS)
        /// </summary>
        private const int PURCHASED_PLAYED_COUNT = 1;

        /// <summary>
        ///     Count to reach for QUEUE flags to be seen as unlocked (1 SUCCESS)
        /// </summary>
        private const int QUEUE_COUNT = 1;

        /// <summary>
        ///     Size the queue must reach for the QUEUE action to be counted
        /// </summary>
        private const int QUEUE_SIZE = 10;

        /// <summary>
        ///     Value of the SEARCH flag to be seen as unlocked (1 SUCCESS)
        /// </summary>
        private const int SEARCH_COUNT = 1;

        /// <summary>
        /// Unlock threshold and point value per Sender, filled by the static constructor and shared
        /// by all instances.
        /// </summary>
        private static readonly IDictionary<Sender, RatingAchievement> POINTS_DICTIONARY;
        private readonly IAccount account;
        private readonly IAppBackgroundManager appBackgroundManager;
        private readonly IAppRatingService appRatingService;
        /// <summary>
        /// Number of times each Sender action has been counted so far. The constructor replaces it
        /// with the restored PointList when saved data exists.
        /// </summary>
        private readonly IDictionary<Sender, int> achievementsKeeper = new Dictionary<Sender, int>
        {
            {Sender.Favorite, 0},
            {Sender.Search, 0},
            {Sender.Member, 0},
            {Sender.PlayPurchase, 0},
            {Sender.Played, 0},
            {Sender.Queue, 0}
        };
        private readonly IFavoriteManager favoriteManager;

        private readonly AppSettings settings;
        private Communication.Galaxie.Model.KaraokeSong currentSong;
        /// <summary>
        /// Bit mask of unlocked Sender values. Because each Sender is a distinct power of two,
        /// adding an unflagged value is the same as setting its bit.
        /// </summary>
        private int flags;
        private bool isInPlayerTab;

        /// <summary>
        /// Turned off once totalPoints reaches 75, after which AddSenderAction ignores every
        /// action.
        /// </summary>
        private bool isRatingPointsEnabled;
        /// <summary>
        /// DateTime.MinValue means no listening interval is open, so AddTime adds nothing.
        /// </summary>
        private DateTime songStart = DateTime.MinValue;
        private double songDuration;
        private KaraokeAssetAccess songType;

        /// <summary>
        /// Milliseconds of listening accumulated for the current song across pauses.
        /// </summary>
        private double totalListeningTime;

        // Keeps track of the score
        private int totalPoints;

        /// <summary>
        /// Throws on any null dependency. It subscribes to favorites, restores saved progress,
        /// subscribes to account and background changes, and finally counts membership.
        /// </summary>
        public AppRatingManager(AppSettings settings, IFavoriteManager favoriteManager, IAccount account,
            IAppRatingService appRatingService, IAppBackgroundManager appBackgroundManager)
        {
            this.settings = settings ?? throw new ArgumentNullException(nameof(settings));
            this.favoriteManager = favoriteManager ?? throw new ArgumentNullException(nameof(favoriteManager));
            this.account = account ?? throw new ArgumentNullException(nameof(account));
            this.appRatingService = appRatingService ?? throw new ArgumentNullException(nameof(appRatingService));
            this.appBackgroundManager = appBackgroundManager ?? throw new ArgumentNullException(nameof(appBackgroundManager));
            isRatingPointsEnabled = true;

            // Listen for favorites
            favoriteManager.FavoriteChanged += FavoriteManagerOnFavoriteChanged;

            // Get data back
            var serializedRatingData = settings.ReadAppRatingInfos();

            // Stays null when nothing is stored or the JSON cannot be read, so progress starts
            // from zero counts.
            Save serializedData = null;
            try
            {
                if (!string.IsNullOrEmpty(serializedRatingData))
                    serializedData = JsonConvert.DeserializeObject<Save>(serializedRatingData);
            }
            catch (Exception e)
            {
                Logs.Error("Unable to read AppRatingData:" + e.Message, "cyrodor_ui_core");
            }

            // When we got our data back, look to see which keys are still locked for us
            if (serializedData != null)
            {
                flags = serializedData.CompletedFlags;
                achievementsKeeper = serializedData.PointList;
                foreach (var key in achievementsKeeper.Keys)
                {
                    // Rebuilds the score from the mask only. For example, a mask of 3 (Favorite +
                    // Search) gives 50 + 25 = 75, which disables further points.
                    if (IsAlreadyFlagged(key))
                        totalPoints += POINTS_DICTIONARY[key].PointValue;

                    if (totalPoints >= 75)
                    {
                        isRatingPointsEnabled = false;
                        break;
                    }
                }
            }

            // Listen for member status change
            ((INotifyPropertyChanged) account).PropertyChanged += OnAccountPropertyChange;
            // Must be subscribed before Dispose runs, because Dispose unsubscribes these same
            // handlers.
            appBackgroundManager.IsInBackgroundChanged += InstanceOnIsInBackgroundChanged;

            // Runs last so the restored flags are already in place and a Member bit that is
            // already unlocked is not counted twice.
            CheckUserSubscriptionPlan();
        }

        static AppRatingManager()
        {
            // Search is worth 25 points and every other action 50. A single 50-point unlock never
            // reaches 75, but any two unlocks do.
            POINTS_DICTIONARY = new Dictionary<Sender, RatingAchievement>
            {
                {Sender.Favorite, new RatingAchievement {CountToUnlock = FAVORITE_COUNT, PointValue = 50}},
                {Sender.Search, new RatingAchievement {CountToUnlock = SEARCH_COUNT, PointValue = 25}},
                {Sender.Member, new RatingAchievement {CountToUnlock = MEMBER_COUNT, PointValue = 50}},
                {Sender.PlayPurchase, new RatingAchievement {CountToUnlock = PURCHASED_PLAYED_COUNT, PointValue = 50}},
                {Sender.Played, new RatingAchievement {CountToUnlock = PLAYED_COUNT, PointValue = 50}},
                {Sender.Queue, new RatingAchievement {CountToUnlock = QUEUE_COUNT, PointValue = 50}}
            };
        }

        public bool IsInPlayerTab
        {
            get => isInPlayerTab;
            // Entering the player tab tells the rating service to cancel; leaving the tab does
            // nothing.
            set
            {
                isInPlayerTab = value;

                if (value)
                    appRatingService.Cancel();
            }
        }

        /// <summary>
        /// Already unlocked actions are ignored. Otherwise the count is raised, and the achievement
        /// unlocks when the count reaches CountToUnlock. For example, a third Favorite like reaches
        /// 3, adds 50 points and sets bit 1.
        /// </summary>
        public void AddSenderAction(Sender sender)
        {
            if (!isRatingPointsEnabled)
                return;

            if (IsAlreadyFlagged(sender))
                return;

            // Keep track of number of sender action
            achievementsKeeper[sender]++;

            // Reached the quota to unlock the achievement?
            if (achievementsKeeper[sender] >= POINTS_DICTIONARY[sender].CountToUnlock)
            {
                // The service receives the points exactly once per Sender, since the flag set
                // below makes later calls return early.
                appRatingService.AddPoints(POINTS_DICTIONARY[sender].PointValue);

                // Modify flags and totalPoint to keep track of progress
                flags += (int) sender;
                totalPoints += POINTS_DICTIONARY[sender].PointValue;

                // For example, Member (50) and then Search (25) give a total of 75, so all later
                // actions are ignored.
                if (totalPoints >= 75)
                    isRatingPointsEnabled = false;
            }

            // Store our datas
            settings.StoreAppRatingInfos(GetSerializedRatingInfos());
        }

        /// <summary>
        /// Closes the open listening interval and adds its length in milliseconds, then resets the
        /// start so the same interval is never added twice. A streamed current song adds nothing.
        /// </summary>
        public void AddTime()
        {
            var song = currentSong;
            if ((song == null || song.AssetAccess != KaraokeAssetAccess.Streaming) && songStart != DateTime.MinValue)
                totalListeningTime += DeltaTimeToMs(songStart, DateTime.Now);

            songStart = DateTime.MinValue;
        }

        public void AppLaunched()
        {
            appRatingService.AppLaunched();
        }

        /// <summary>
        ///     When disposing, unbind all events listening here
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Adds the last open interval, then counts a play if at least 75% of the song was heard.
        /// For example, 160000 ms heard of a 200000 Duration gives 0.8. All song state is reset
        /// afterwards, whether or not the play was counted.
        /// </summary>
        public void OnSongCompleted()
        {
            // Streamed songs don't count
            if (currentSong == null ||
                currentSong.AssetAccess == KaraokeAssetAccess.Streaming)
                return;

            AddTime();

            // If songDuration is 0, any positive listening time divides to Infinity and passes,
            // while 0/0 gives NaN and fails.
            if (totalListeningTime / songDuration >= .75)
                AddSenderAction(songType == KaraokeAssetAccess.Library
                    ? Sender.PlayPurchase
                    : Sender.Played);

            totalListeningTime = 0;
            songStart = DateTime.MinValue;

            currentSong = null;
            songDuration = 0;
            songType = KaraokeAssetAccess.None;
        }

        /// <summary>
        /// Only a queue of 10 or more songs counts. Since QUEUE_COUNT is 1, the first such call
        /// unlocks the achievement.
        /// </summary>
        public void QueueHandler(int queueSize)
        {
            if (queueSize >= QUEUE_SIZE)
                AddSenderAction(Sender.Queue);
        }

        /// <summary>
        /// Streamed or null songs are ignored and leave any current song untouched. A new call
        /// replaces the current song and start time, so time not yet added with AddTime is dropped.
        /// </summary>
        public void SetSongStart(Communication.Galaxie.Model.KaraokeSong song)
        {
            if (song == null || song.AssetAccess == KaraokeAssetAccess.Streaming)
                return;

            currentSong = song;
            songDuration = song.Duration;
            songType = song.AssetAccess;
            songStart = DateTime.Now;
        }

        /// <summary>
        ///     Effectively dispose code
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Unsubscribing only on explicit disposal; the finalizer path touches no managed
            // objects.
            if (!disposing)
                return;

            appBackgroundManager.IsInBackgroundChanged -= InstanceOnIsInBackgroundChanged;
            favoriteManager.FavoriteChanged -= FavoriteManagerOnFavoriteChanged;
            ((INotifyPropertyChanged) account).PropertyChanged -= OnAccountPropertyChange;
        }

        private static double DeltaTimeToMs(DateTime start, DateTime stop)
        {
            var delta = stop - start;
            return delta.TotalMilliseconds;
        }

        /// <summary>
        /// Any plan other than None counts as membership. Once the Member bit is set, repeated
        /// checks return early in AddSenderAction.
        /// </summary>
        private void CheckUserSubscriptionPlan()
        {
            var accountSubscriptionPlan = account.SubscriptionPlan;

            if (accountSubscriptionPlan != Communication.Galaxie.Model.SubscriptionPlan.None)
                AddSenderAction(Sender.Member);
        }

        /// <summary>
        /// Only Liked counts; any other like status is ignored.
        /// </summary>
        private void FavoriteManagerOnFavoriteChanged(object sender, FavoriteChangedEventArgs e)
        {
            // When song has been liked
            if (e.LikeStatus == LikeStatus.Liked)
                AddSenderAction(Sender.Favorite);
        }

        /// <summary>
        /// Produces the JSON that the constructor reads back into Save.
        /// </summary>
        private string GetSerializedRatingInfos()
        {
            return JsonConvert.SerializeObject(new Save
            {
                PointList = achievementsKeeper,
                CompletedFlags = flags
            });
        }

        /// <summary>
        /// Going to the background cancels the rating service; coming back does nothing.
        /// </summary>
        private void InstanceOnIsInBackgroundChanged(object sender, bool isInBackground)
        {
            if (isInBackground)
                appRatingService.Cancel();
        }

        /// <summary>
        ///     Check if flag has already been unlocked
        /// </summary>
        /// <param name="sender">Aspect to check</param>
        /// <returns>If id has been unlocked</returns>
        private bool IsAlreadyFlagged(Sender sender)
        {
            // Casting the int mask back to Sender lets HasFlag test the single bit for the given
            // action.
            return ((Sender) flags).HasFlag(sender);
        }

        private void OnAccountPropertyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other account property changes do not trigger a membership check.
            if (e.PropertyName == "SubscriptionPlan")
                CheckUserSubscriptionPlan();
        }

        /// <summary>
        /// Bits 1 to 32; a mask with all six actions unlocked equals 63.
        /// </summary>
        [Flags]
        public enum Sender
        {
            Favorite = 1 << 0,
            Search = 1 << 1,
            Member = 1 << 2,
            PlayPurchase = 1 << 3,
            Played = 1 << 4,
            Queue = 1 << 5
        }

        /// <summary>
        /// CountToUnlock is the number of counted actions needed, and PointValue is what the unlock
        /// adds to the score.
        /// </summary>
        private class RatingAchievement
        {
            public int CountToUnlock { get; set; }
            public int PointValue { get; set; }
        }

        /// <summary>
        ///     In order to serialize data
        /// </summary>
        private class Save
        {
            public int CompletedFlags { get; set; }

            public IDictionary<Sender, int> PointList { get; set; }
        }
    }
}
