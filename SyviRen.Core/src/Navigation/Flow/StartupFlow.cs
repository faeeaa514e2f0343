using Communication.Exceptions;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Accounts;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Logging;
using SyviRen.Core.Player;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyviRen.Core.Navigation.Flow
{
    /// <summary>
    /// Startup sequence: agreements, first-run introduction for guests, then a task that restores
    /// the saved song queue and records subscription status.
    /// </summary>
    public class StartupFlow : Flow
    {
        private readonly IAccount account;
        private readonly AppSettings appSettings;
        private readonly IRequestDefaultValues defaultValues;
        private readonly ILogEvents logEvents;
        private readonly IRemoteQuery remoteQuery;
        private readonly ISingManager singManager;
        private readonly ISongQueue songQueue;
        private readonly IUserPreference userPreference;
        private bool loadingDone;
        private bool onboardingDone;

        public StartupFlow(IAccount account, AppSettings appSettings, ISingManager singManager,
            IRequestDefaultValues defaultValues, ILogEvents logEvents, IRemoteQuery remoteQuery,
            ISongQueue songQueue, IUserPreference userPreference)
        {
            this.account = instanceHolder.Hold(account);
            this.appSettings = instanceHolder.Hold(appSettings);
            this.singManager = instanceHolder.Hold(singManager);
            this.defaultValues = instanceHolder.Hold(defaultValues);
            this.logEvents = instanceHolder.Hold(logEvents);
            this.remoteQuery = instanceHolder.Hold(remoteQuery);
            this.songQueue = instanceHolder.Hold(songQueue);
            this.userPreference = instanceHolder.Hold(userPreference);
            // Read once here; CheckOnboarding relies on this field, which SaveOnboardingDone later
            // sets.
            onboardingDone = userPreference.GetBool("onboardingDone", false);
            var transitionList = new List<ITransition>
            {
                new TransitionToController<EulaAgreementController>(CheckEula),
                new TransitionToController<CommunicationAgreementController>(CheckCommunicationAgreement),
                new TransitionToController<OnboardingController>(CheckOnboarding),
                new TransitionTask(CheckLoad, LoadSavedData)
            };

            Transitions = transitionList;
        }

        private bool CheckCommunicationAgreement()
        {
            return account.SessionProperties.HasFlag(SessionProperties.MailingListSelectionRequired);
        }

        private bool CheckEula()
        {
            return account.SessionProperties.HasFlag(SessionProperties.AgreementsApprovalRequired);
        }

        /// <summary>
        /// Makes the load step run at most once per flow instance; loadingDone is set only after a
        /// successful reply.
        /// </summary>
        private bool CheckLoad()
        {
            return !loadingDone;
        }

        private bool CheckOnboarding()
        {
            return account.LogOnType == LogOnType.GuestMode && !onboardingDone;
        }

        /// <summary>
        /// Reaching this step marks the first-run introduction as done, whether or not it was
        /// shown.
        /// </summary>
        private Task<bool> LoadSavedData()
        {
            if (!onboardingDone)
            {
                SaveOnboardingDone();
            }

            // Stored as a user property so later logged events carry the plan as "free" or "paid".
            logEvents.SetUserProperties("subscription_status",
                (account.SubscriptionPlan == SubscriptionPlan.Premium || account.SubscriptionPlan == SubscriptionPlan.PremiumTrial)
                    ? "paid"
                    : "free");
            // The server sets how many songs the queue may hold; until it answers the queue is
            // not limited.
            remoteQuery.GetSongQueueLimit().OnThen += limit => songQueue.MaxSongs = limit.Value > 0 ? limit.Value : int.MaxValue;
            var tcs = new TaskCompletionSource<bool>();
            // Fetches the songs for the saved id list; the saved current index is applied after
            // the reply arrives.
            var promise = remoteQuery.KaraokeGet(appSettings.LoadSongQueueSongIdList(),
                defaultValues.DefaultKaraokeSongOption);
            promise.OnThen += karaokeSongList =>
            {
                // clear current list
                // The current song queue may contain songs (for example when
                // navigating back to root screen with songs in the queue).
                // We want to replace all of those songs with the new one.
                songQueue.Clear();

                // We do not want to play the song automatically as we are only restoring
                // the next current song in queue. We need to override after the songQueue.Clear()
                // because all the observer will be called which can activate the song and 
                // enable autoplay.
                singManager.SkipAutoPlayNextSong = true;

                // Re-create the queue
                songQueue.Load(karaokeSongList.KaraokeSongs, songQueue.Songs.Count + appSettings.LoadSongQueueCurrentSongIndex());

                logEvents.MakeSimpleLogEvent("SongQueueCount",
                    new List<ILogEventItem> { new LogEventIntItem("count", songQueue.Songs.Count) });
                loadingDone = true;
                tcs.TrySetResult(true);
            };
            // A failed request faults the returned task, so loadingDone stays false.
            promise.OnOtherwise += (error) =>
            {
                tcs.TrySetException(new GalaxieRequestException(error));
            };

            return tcs.Task;
        }

        /// <summary>
        /// The field is updated along with the stored preference so CheckOnboarding stays
        /// consistent without reading it again.
        /// </summary>
        private void SaveOnboardingDone()
        {
            onboardingDone = true;
            IUserPreferenceEditor editor = userPreference.Edit();
            editor.SetBool("onboardingDone", true);
            editor.ApplyChanges();
        }
    }
}
