/*
 * Runs the startup steps: EULA and communication agreement screens when session flags require
 * them, onboarding at most once and only for anonymous accounts, then a task that reloads the
 * saved song queue from the server. onboardingDone is read from user preferences at construction
 * and written back the first time CheckOnboarding runs. loadingDone is set only when the song
 * request succeeds, so CheckLoad keeps returning true after a failed load.
 */
using Communication;
using Communication.Exceptions;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.Model;
using Cyrodor.UI.Core.API.Utils;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyviRen.UI.Core.API.Navigation.Flow
{
    /// <summary>
    /// Startup flow.
    /// </summary>
    public class StartupFlow : Flow
    {
        private readonly IAccount account;
        private readonly AppSettings appSettings;
        private readonly ILogEvents logEvents;
        private readonly IRemoteQuery remoteQuery;
        private readonly IUserPreference userPreference;

        private bool onboardingDone;
        private bool loadingDone;
        private readonly ISongQueue songQueue;
        private readonly ISingManager singManager;
        private readonly IRequestDefaultValues defaultValues;

        /// <summary>
        /// Init a new instance of StartupFlow.
        /// </summary>
        /// <param name="account">The Account.</param>
        /// <param name="appSettings">User preferences.</param>
        /// <param name="singManager">Song library data model.</param>
        /// <param name="defaultValues">GalaxieRequest default values.</param>
        /// <param name="logEvents">The trace service interface</param>
        /// <param name="remoteQuery">The Remote query.</param>
        /// <param name="songQueue">Song queue data model</param>
        /// <param name="userPreference">The User preference.</param>
        public StartupFlow(IAccount account, AppSettings appSettings, ISingManager singManager, IRequestDefaultValues defaultValues, ILogEvents logEvents, IRemoteQuery remoteQuery, ISongQueue songQueue, IUserPreference userPreference)
        {
            this.account = instanceHolder.Hold(account);
            this.appSettings = instanceHolder.Hold(appSettings);
            this.singManager = instanceHolder.Hold(singManager);
            this.defaultValues = instanceHolder.Hold(defaultValues);
            this.logEvents = instanceHolder.Hold(logEvents);
            this.remoteQuery = instanceHolder.Hold(remoteQuery);
            this.songQueue = instanceHolder.Hold(songQueue);
            this.userPreference = instanceHolder.Hold(userPreference);

            // The same "onboardingDone" key is written by SaveOnboardingDone; a missing key reads
            // as false.
            onboardingDone = userPreference.GetBool("onboardingDone", false);

            Transitions = new List<ITransition>
            {
                new TransitionToController<EulaAgreementController>(CheckEula),
                new TransitionToController<CommunicationAgreementController>(CheckCommunicationAgreement),
                new TransitionToController<OnboardingController>(CheckOnboarding),
                new TransitionTask(CheckLoad, LoadSavedData)
            };
        }

        private bool CheckEula()
        {
            return account.SessionProperties.HasFlag(SessionProperties.IsEulaRequired);
        }

        private bool CheckCommunicationAgreement()
        {
            return account.SessionProperties.HasFlag(SessionProperties.IsCommunicationAgreementRequired);
        }

        private bool CheckOnboarding()
        {
            if (!onboardingDone)
            {
                // The flag is saved before checking the logon type, so onboarding is marked done
                // even when this returns false. Example: first launch signed in saves the flag and
                // returns false; a later anonymous launch then also returns false.
                SaveOnboardingDone();
                return account.LogOnType == LogOnType.Anonymous;
            }

            return false;
        }

        private bool CheckLoad()
        {
            // loadingDone becomes true only in the success callback below.
            return !loadingDone;
        }

        private Task<bool> LoadSavedData()
        {
            // Records the plan as "free" for SubscriptionPlan.Free and "paid" for any other plan.
            logEvents.SetUserProperties("subscription_status",
                 account.SubscriptionPlan == SubscriptionPlan.Free ? "free" : "paid");

            // Turns the callback-based request result into a Task that completes on success or
            // faults on error.
            var taskCompletion = new TaskCompletionSource<bool>();
            // Requests the songs for the song IDs saved in AppSettings, using the default karaoke
            // option.
            var futureKaraokeSongList = remoteQuery.KaraokeGet(appSettings.LoadSongQueueSongIdList(), defaultValues.DefaultKaraokeSongOption);
            futureKaraokeSongList.OnThen += karaokeSongList =>
            {
                songQueue.Clear();
                // Set before Load, so it is already in effect while the queue is filled.
                singManager.SkipAutoPlayNextSong = true;
                // The start index is the queue's current count plus the saved index; if Clear
                // empties the queue, a saved index of 2 gives 2.
                songQueue.Load(karaokeSongList.KaraokeSongs, songQueue.Songs.Count + appSettings.LoadSongQueueCurrentSongIndex());
                LogEventIntItem loadCount = new LogEventIntItem("count", songQueue.Songs.Count);
                logEvents.MakeSimpleLogEvent("SongQueueCount", new List<ILogEventItem>() { loadCount });
                // Set before completing the task, so CheckLoad already returns false when code
                // waiting on the task resumes.
                loadingDone = true;
                taskCompletion.TrySetResult(true);
            };
            futureKaraokeSongList.OnOtherwise += error =>
            {
                // loadingDone stays false here, and the request error is wrapped in a
                // GalaxieRequestException.
                taskCompletion.TrySetException(new GalaxieRequestException(error));
            };

            return taskCompletion.Task;
        }

        private void SaveOnboardingDone()
        {
            // The field is updated as well as the preference, so later calls in the same run see
            // it without re-reading preferences.
            onboardingDone = true;
            var editor = userPreference.Edit();
            editor.SetBool("onboardingDone", true);
            // The editor's changes are applied only by this call.
            editor.ApplyChanges();
        }
    }
}
