using System;

using MobileAPI.Model;

using Cyrodor.UI.Core.API.Utils.Time;
using Cyrodor.UI.Core.API.Utils;

namespace Communication.Galaxie.Model
{
    /// <summary>
    /// Login session kept in user preferences, with hard and soft expiry, a token and session info.
    /// </summary>
    public class Session : DataModel
    {
        #region Constants
        /// <summary>
        /// Current data version.
        /// </summary>
        /// <remarks>This is used to indicate when to forcefully clear preference values.</remarks>
        internal const int CURRENT_SESSION_DATA_VERSION = 2;

        /// <summary>
        /// Key that references the session expiry data.
        /// </summary>
        internal const string EXPIRY = "Session_Expiry";

        /// <summary>
        /// Key that references the session's soft expiry date.
        /// </summary>
        internal const string EXPIRY_SOON = "Session_Expiry_Soon";

        /// <summary>
        /// Key that references the last event timestamp.
        /// </summary>
        internal const string LAST_EVENT_TIME_STAMP = "Session_LastEventTimeStamp";

        /// <summary>
        /// Key that references the session data version.
        /// </summary>
        internal const string SESSION_DATA_VERSION = "Session_DataVersion";

        /// <summary>
        /// Key that references the session start event timestamp.
        /// </summary>
        internal const string START_EVENT_TIME_STAMP = "Session_StartEventTimeStamp";

        /// <summary>
        /// Key that references the session token.
        /// </summary>
        internal const string TOKEN = "Session_Token";

        /// <summary>
        /// Key that references the session information.
        /// </summary>
        internal const string SESSION_INFO = "Session_Info";
        #endregion Constants

        #region Attributes
        readonly ISystemTimeProvider timeProvider;
        readonly IUserPreference userPreference;
        #endregion Attributes

        ///<exception cref="ArgumentNullException">userPreference is null.</exception>
        public Session(IUserPreference userPreference, ISystemTimeProvider timeProvider)
        {
            // Both dependencies are required. Retrieve, Store and the expiry checks use them
            // without null checks.
            this.userPreference = userPreference ?? throw new ArgumentNullException("userPreference");
            this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
        }

        /// <summary>
        /// Encapsulates the account related information.
        /// </summary>
        public Account Account
        {
            get;
            set;
        }

        public bool IsMetadataAvailable
        {
            get;
            set;
        }

        public LogOnType LogOnType
        {
            get;
            set;
        }

        /// <summary>
        /// Session properties contained in the session info key of the login answer.
        /// </summary>
        public SessionProperties SessionProperties
        {
            get;
            set;
        }

        public MobileAPI.Model.SessionInfo SessionInfo
        {
            get;
            internal set;
        }

        /// <summary>
        /// Session token.
        /// </summary>
        public string Token
        {
            get;
            internal set;
        }

        /// <summary>
        /// Session expiry time stamp.
        /// </summary>
        /// <remarks>Expiry is hard expiry.</remarks>
        internal DateTime Expiry
        {
            get;
            set;
        }

        /// <summary>
        /// Session soft expiry time stamp.
        /// </summary>
        internal DateTime ExpirySoon
        {
            get;
            set;
        }

        /// <summary>
        /// Keeps record of the session last event time stamp.
        /// </summary>
        internal DateTime LastEventTimeStamp
        {
            get;
            set;
        }

        /// <summary>
        /// When updating the session, this property hold the previous session subscription plan.
        /// </summary>
        internal SubscriptionPlan PreviousSubscriptionPlan
        {
            get;
            set;
        }

        /// <summary>
        /// Session login response error.
        /// </summary>
        internal ResponseError ResponseError
        {
            get;
            set;
        }

        /// <summary>
        /// Keeps record of the session start time stamp.
        /// </summary>
        internal DateTime StartTimeStamp
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieve the session from the preferences.
        /// </summary>
        internal virtual void Retrieve()
        {
            // Locks the shared preference object so that a concurrent Store cannot interleave with
            // the migration and reads.
            lock (userPreference)
            {
                // A missing version reads as current, so a fresh install skips the migration.
                int dataVersion = userPreference.GetInt(SESSION_DATA_VERSION, CURRENT_SESSION_DATA_VERSION);

                // Moves the old token key to TOKEN once, then records the current version so the
                // migration doesn't run again.
                if (dataVersion < CURRENT_SESSION_DATA_VERSION)
                {
                    IUserPreferenceEditor editor = userPreference.Edit();

                    // Move sessionToken to Session_Token and remove sessionToken.
                    string _obsoleteToken = userPreference.GetString("sessionToken", string.Empty);
                    if (!string.IsNullOrEmpty(_obsoleteToken))
                    {
                        editor.RemoveValue("sessionToken");
                        editor.SetString(TOKEN, _obsoleteToken);
                    }

                    // Written even when there was no old token, so the check won't run again.
                    editor.SetInt(SESSION_DATA_VERSION, CURRENT_SESSION_DATA_VERSION);
                    editor.ApplyChanges();
                }

                Expiry = userPreference.GetDate(EXPIRY, CommunicationConstants.EPOCH_TIME_ZERO);
                // With no soft expiry stored, it falls back to the hard expiry. Soft expiry then
                // never comes before hard expiry.
                ExpirySoon = userPreference.GetDate(EXPIRY_SOON, Expiry);
                LastEventTimeStamp = userPreference.GetDate(LAST_EVENT_TIME_STAMP, CommunicationConstants.EPOCH_TIME_ZERO);
                StartTimeStamp = userPreference.GetDate(START_EVENT_TIME_STAMP, CommunicationConstants.EPOCH_TIME_ZERO);
                Token = userPreference.GetString(TOKEN, null);

                string sessionInfo = userPreference.GetString(SESSION_INFO, "");
                // Deserializing an empty string gives null, so a fresh install gets an empty
                // SessionInfo instead of null.
                SessionInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<MobileAPI.Model.SessionInfo>(sessionInfo) ?? new MobileAPI.Model.SessionInfo(null, null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// Store the session in the preferences.
        /// </summary>
        internal virtual void Store()
        {
            // Uses the same lock as Retrieve, so a save is never seen half-written.
            lock (userPreference)
            {
                IUserPreferenceEditor editor = userPreference.Edit();
                editor.SetDate(EXPIRY, Expiry);
                editor.SetDate(EXPIRY_SOON, ExpirySoon);
                editor.SetDate(LAST_EVENT_TIME_STAMP, LastEventTimeStamp);
                editor.SetDate(START_EVENT_TIME_STAMP, StartTimeStamp);
                editor.SetString(TOKEN, Token);
                // Writes the current version each time, so the next Retrieve skips the migration.
                editor.SetInt(SESSION_DATA_VERSION, CURRENT_SESSION_DATA_VERSION);
                editor.SetString(SESSION_INFO, Newtonsoft.Json.JsonConvert.SerializeObject(SessionInfo));
                editor.ApplyChanges();
            }
        }

        /// <summary>
        /// Forcefully expire the current session.
        /// </summary>
        internal void Expired()
        {
            // Setting expiry to the epoch makes IsExpired true for any later clock.
            Expiry = CommunicationConstants.EPOCH_TIME_ZERO;
            ExpirySoon = CommunicationConstants.EPOCH_TIME_ZERO;
            Store();
        }

        /// <summary>
        /// Forcefully invalidate the current session.
        /// </summary>
        internal void Invalidate()
        {
            // Clears the token so IsValid fails, then saves through Expired.
            Token = null;
            SessionInfo = new MobileAPI.Model.SessionInfo(null, null, null, null, null, null, null);

            Expired();
        }

        /// <summary>
        /// Determine whether or not the session is expired.
        /// </summary>
        /// <returns>True if the session is expired, False otherwise.</returns>
        internal bool IsExpired()
        {
            // Expiry exactly at now counts as expired.
            return Expiry <= timeProvider.Now();
        }

        /// <summary>
        /// Determine whether or not the session is valid.
        /// </summary>
        /// <returns>True if the session is valid, False otherwise.</returns>
        internal bool IsValid()
        {
            // Checks only that a token exists. Whether it has expired is checked separately.
            return !string.IsNullOrEmpty(Token);
        }

        /// <summary>
        /// Determine whether or not the session will expire soon.
        /// </summary>
        /// <returns>True if the session will expire soon, False otherwise.</returns>
        internal bool WillExpireSoon()
        {
            // True only inside the window between soft and hard expiry. Once hard expiry passes,
            // this returns false.
            return !IsExpired()
                   && ExpirySoon <= timeProvider.Now();
        }
    }
}
