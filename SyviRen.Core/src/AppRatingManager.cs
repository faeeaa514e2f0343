/*
 * Tracks user actions toward rating achievements and feeds their points into the rating service.
 * The actions are likes, being on a Premium or PremiumTrial plan, listening to most of a song,
 * queueing and direct calls for the other senders. Events from the favorite manager, account and
 * background manager, plus calls from outside, all funnel into AddSenderAction. It counts each
 * action, unlocks an achievement once its count is reached, and persists counts and unlocked flags
 * as JSON through AppSettings. SetSongStart, AddTime and OnSongCompleted share the current-song
 * fields to measure listening time. Once unlocked achievements total 75 points or more, further
 * actions are ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Rating;
using Cyrodor.UI.Core.API.Utils;
using Newtonsoft.Json;


namespace SyviRen.Core
{
    public class AppRatingManager : IAppRatingManager, IDisposable
    {
        #region Points
        /// <summary>
        /// Start from the least important to the most important
        /// </summary>
        [Flags]
        public enum Sender
        {
            /// <summary>
            /// Each value is a distinct bit, so unlocked senders can be summed into one integer;
            /// for example, Favorite and Played unlocked give 1 + 16 = 17.
            /// </summary>
            Favorite = 1 << 0,
            Search =   1 << 1,
            Member =   1 << 2,
            PlayPurchase =   1 << 3,
            Played =   1 << 4,
            Queue =   1 << 5,
        }

        /// <summary>
        /// Number of actions needed before a sender unlocks, and the points it then adds.
        /// </summary>
        class RatingAchievement
        {
            public int CountToUnlock { get; set; }
            public int PointValue { get; set; }
        }

        /// <summary>
        /// JSON shape stored through AppSettings: the action count per sender and the bitmask of
        /// unlocked senders.
        /// </summary>
        class Save
        {
            public IDictionary<Sender, int> PointList { get; set; }
            public int CompletedFlags { get; set; }
        }

        const int FAVORITE_COUNT = 3;
        const int SEARCH_COUNT = 1;
        const int MEMBER_COUNT = 1;
        const int PURCHASED_PLAYED_COUNT = 1;
        const int PLAYED_COUNT = 3;
        const int QUEUE_COUNT = 1;

        /// <summary>
        /// Unlock rules per sender; for example, Favorite needs three likes to give 50 points,
        /// while Search gives 25 on its first action.
        /// </summary>
        static readonly IDictionary<Sender, RatingAchievement> POINTS_DICTIONARY = new Dictionary<Sender, RatingAchievement>()
        {
            {Sender.Favorite,     new RatingAchievement(){CountToUnlock = FAVORITE_COUNT,     PointValue = 50}},
            {Sender.Search,       new RatingAchievement(){CountToUnlock = SEARCH_COUNT,       PointValue = 25}},
            {Sender.Member,       new RatingAchievement(){CountToUnlock = MEMBER_COUNT,       PointValue = 50}},
            {Sender.PlayPurchase, new RatingAchievement(){CountToUnlock = PURCHASED_PLAYED_COUNT, PointValue = 50}},
            {Sender.Played,       new RatingAchievement(){CountToUnlock = PLAYED_COUNT,       PointValue = 50}},
            {Sender.Queue,        new RatingAchievement(){CountToUnlock = QUEUE_COUNT,        PointValue = 50}},
        };
        #endregion

        /// <summary>
        /// Queue size from which QueueHandler counts a Queue action.
        /// </summary>
        const int QUEUE_SIZE = 10;

        private readonly IAccount account;
        private readonly IAppBackgroundManager appBackgroundManager;
        private readonly IAppRatingService appRatingService;
        private readonly AppSettings settings;
        /// <summary>
        /// Running action count per sender, starting at zero; the constructor replaces it wholesale
        /// with the saved dictionary when one is loaded.
        /// </summary>
        private readonly IDictionary<Sender, int> achievementsKeeper = new Dictionary<Sender, int>()
        {
            {Sender.Favorite, 0},
            {Sender.Search,   0},
            {Sender.Member,    0},
            {Sender.PlayPurchase, 0},
            {Sender.Played,   0},
            {Sender.Queue,    0},
        };
        private readonly IFavoriteManager favoriteManager;
        private KaraokeSong currentSong;
        /// <summary>
        /// Bitmask of unlocked senders, built by adding each Sender value once.
        /// </summary>
        private int flags;
        private bool isInPlayerTab;
        /// <summary>
        /// Cleared once totalPoints reaches 75, after which AddSenderAction returns without
        /// counting or saving.
        /// </summary>
        private bool isRatingPointsEnabled;
        private double songDuration;
        private DateTime songStart = DateTime.MinValue;
        private KaraokeAssetAccess songType;
        /// <summary>
        /// Milliseconds heard of the current song, summed over each AddTime call until
        /// OnSongCompleted resets it.
        /// </summary>
        private double totalListeningTime;
        /// <summary>
        /// Sum of the point values of unlocked senders; it is rebuilt from flags on load rather
        /// than stored.
        /// </summary>
        private int totalPoints;

        public AppRatingManager(AppSettings settings, IFavoriteManager favoriteManager, IAccount account, IAppRatingService appRatingService, IAppBackgroundManager appBackgroundManager)
        {
            this.settings = settings ?? throw new ArgumentNullException(nameof(settings));
            this.favoriteManager = favoriteManager ?? throw new ArgumentNullException(nameof(favoriteManager));
            this.account = account ?? throw new ArgumentNullException(nameof(account));
            this.appRatingService = appRatingService ?? throw new ArgumentNullException(nameof(appRatingService));
            this.appBackgroundManager = appBackgroundManager ?? throw new ArgumentNullException(nameof(appBackgroundManager));

            isRatingPointsEnabled = true;

            // Subscribed before saved data is read, so a like raised during construction still
            // reaches AddSenderAction.
            favoriteManager.FavoriteChanged += FavoriteManagerOnFavoriteChanged;

            // Empty or unparsable saved data leaves the zero counts and no flags; a parse failure
            // is only logged.
            var serializedData = settings.ReadAppRatingInfos();
            Save data = null;
            try
            {
                if (!string.IsNullOrEmpty(serializedData))
                {
                    data = JsonConvert.DeserializeObject<Save>(serializedData);
                }
            }
            catch (Exception e)
            {
                Logs.Error("Unable to read AppRatingData:" + e.Message, "cyrodor_ui");
            }

            if (data != null)
            {
                flags = data.CompletedFlags;
                achievementsKeeper = data.PointList;

                // Rebuilds totalPoints from the restored flags; for example, Search and Favorite
                // flagged give 25 + 50 = 75, which disables points and stops the loop.
                foreach (var key in achievementsKeeper.Keys)
                {
                    if (IsAlreadyFlagged(key))
                    {
                        totalPoints += POINTS_DICTIONARY[key].PointValue;
                    }

                    if (totalPoints >= 75)
                    {
                        isRatingPointsEnabled = false;
                        break;
                    }
                }
            }

            account.PropertyChanged += OnAccountPropertyChange;
            appBackgroundManager.IsInBackgroundChanged += InstanceOnIsInBackgroundChanged;

            // Runs last, so a Premium account is checked against the restored flags and counts and
            // is saved right away.
            CheckUserSubscriptionPlan();
        }

        public bool IsInPlayerTab
        {
            get { return isInPlayerTab; }
            set
            {
                isInPlayerTab = value;
                // Entering the player tab calls Cancel on the rating service; leaving it does
                // nothing.
                if (value)
                {
                    appRatingService.Cancel();
                }
            }
        }

        /// <summary>
        /// Counts one action unless points are disabled or the sender is already unlocked. When the
        /// count reaches CountToUnlock, it sends the points to the rating service, sets the flag
        /// and raises the total. For example, the third Favorite makes the count 3 and unlocks 50
        /// points.
        /// </summary>
        public void AddSenderAction(Sender sender)
        {
            if (!isRatingPointsEnabled)
            {
                return;
            }

            if (!IsAlreadyFlagged(sender))
            {
                achievementsKeeper[sender]++;
                if (achievementsKeeper[sender] >= POINTS_DICTIONARY[sender].CountToUnlock)
                {
                    appRatingService.AddPoints(POINTS_DICTIONARY[sender].PointValue);
                    // Adding acts as setting the bit, because this branch only runs while the bit
                    // is clear.
                    flags += (int)sender;
                    totalPoints += POINTS_DICTIONARY[sender].PointValue;

                    if (totalPoints >= 75)
                    {
                        isRatingPointsEnabled = false;
                    }
                }
                // Saved after every counted action, even when nothing unlocks, so partial counts
                // survive a restart.
                settings.StoreAppRatingInfos(GetSerializedRatingInfos());
            }
        }

        /// <summary>
        /// When the user becomes inactive (home, lock button)
        /// </summary>
        public void AddTime()
        {
            // Adds the milliseconds since songStart, then clears songStart so the same span is
            // never added twice.
            if (currentSong?.AssetAccess != KaraokeAssetAccess.None &&
                songStart != DateTime.MinValue)
            {
                totalListeningTime += DeltaTimeToMs(songStart, DateTime.Now);
            }
            songStart = DateTime.MinValue;
        }

        public void AppLaunched()
        {
            appRatingService.AppLaunched();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Call this function if a song is completely listened
        /// </summary>
        public void OnSongCompleted()
        {
            // Only songs with some asset access are measured; others end without counting
            // anything.
            if (currentSong == null || currentSong.AssetAccess == KaraokeAssetAccess.None)
            {
                return;
            }

            AddTime();
            // Counts only if at least three quarters was heard; for example, 150 of 200 gives
            // 0.75. Purchased songs count toward PlayPurchase and all others toward Played.
            if (totalListeningTime / songDuration >= 0.75)
            {
                AddSenderAction((songType == KaraokeAssetAccess.Purchased) ? Sender.PlayPurchase : Sender.Played);
            }

            // Resets every tracking field so the next song starts from zero.
            totalListeningTime = 0;
            songStart = DateTime.MinValue;
            currentSong = null;
            songDuration = 0;
            songType = KaraokeAssetAccess.Showcase;
        }

        public void QueueHandler(int queueSize)
        {
            // Any queue of 10 or more counts as an action, and one such action unlocks Queue.
            if (queueSize >= QUEUE_SIZE)
            {
                AddSenderAction(Sender.Queue);
            }
        }

        /// <summary>
        /// Call this function when a new song is set to be played (or skimmed)
        /// </summary>
        public void SetSongStart(KaraokeSong song)
        {
            // Ignored songs leave any previous song's tracking fields untouched.
            if (song == null || song.AssetAccess == KaraokeAssetAccess.None)
            {
                return;
            }

            currentSong = song;
            songDuration = song.Duration;
            songType = song.AssetAccess;
            songStart = DateTime.Now;
        }

        /// <summary>
        /// Unsubscribes from the three events wired in the constructor.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                appBackgroundManager.IsInBackgroundChanged -= InstanceOnIsInBackgroundChanged;
                favoriteManager.FavoriteChanged -= FavoriteManagerOnFavoriteChanged;
                account.PropertyChanged -= OnAccountPropertyChange;
            }
        }

        private static double DeltaTimeToMs(DateTime start, DateTime stop)
        {
            var delta = stop - start;
            return delta.TotalMilliseconds;
        }

        /// <summary>
        /// Called at construction and on each SubscriptionPlan change; repeat calls have no effect
        /// once Member is flagged.
        /// </summary>
        private void CheckUserSubscriptionPlan()
        {
            if (account.SubscriptionPlan == SubscriptionPlan.Premium || account.SubscriptionPlan == SubscriptionPlan.PremiumTrial)
            {
                AddSenderAction(Sender.Member);
            }
        }

        private void FavoriteManagerOnFavoriteChanged(object sender, FavoriteChangedEventArgs e)
        {
            // Only a change to Liked counts; unliking never lowers a count.
            if (e.LikeStatus == LikeStatus.Liked)
            {
                AddSenderAction(Sender.Favorite);
            }
        }

        private string GetSerializedRatingInfos()
        {
            return JsonConvert.SerializeObject(new Save() {PointList = achievementsKeeper, CompletedFlags = flags});
        }

        private void InstanceOnIsInBackgroundChanged(object sender, bool isInBackground)
        {
            // Going to the background calls Cancel on the rating service; returning does nothing.
            if (isInBackground)
            {
                appRatingService.Cancel();
            }
        }

        private bool IsAlreadyFlagged(Sender sender)
        {
            // Casts the combined integer back to Sender, so HasFlag tests the single bit of
            // sender.
            return ((Sender)flags).HasFlag(sender);
        }

        private void OnAccountPropertyChange(object sender, PropertyChangedEventArgs e)
        {
            // Only SubscriptionPlan changes are handled; other account properties are ignored.
            if (e.PropertyName == nameof(IAccount.SubscriptionPlan))
            {
                CheckUserSubscriptionPlan();
            }
        }
    }
}
