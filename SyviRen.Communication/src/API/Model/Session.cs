/*
 * Persists and evaluates the client session. Session keeps the token, four timestamps and
 * SessionInfo, which is serialized as JSON, in the injected user preferences. Retrieve loads them
 * after migrating older stored data, and Store writes them back; both lock the preferences object
 * so that they do not interleave. Expired and Invalidate reset expiry and persist immediately,
 * while the Is and Will methods judge the in-memory values against the time provider.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;
using JsonPropertyAttribute = Newtonsoft.Json.JsonPropertyAttribute;
using JsonConvert = Newtonsoft.Json.JsonConvert;

namespace SyviRen.Communication.API.Model
{
    public class SessionInfo
    {
        /// <summary>
        /// JsonProperty lets Newtonsoft.Json fill these internal setters during deserialization;
        /// without it, the non-public setters would be skipped.
        /// </summary>
        [JsonProperty]
        public string LoginIdentityId { get; internal set; }

        [JsonProperty]
        public string LoginIdentityType { get; internal set; }

        [JsonProperty]
        public string Suid { get; internal set; }

        [JsonProperty]
        public string OperatorId { get; internal set; }

        [JsonProperty]
        public string SubscriptionPlan { get; internal set; }

        [JsonProperty]
        public string SubscriptionType { get; internal set; }

        [JsonProperty]
        public List<string> Features { get; internal set; }
    }


    public class Session : DataModel
    {
        /// <summary>
        /// The stored layout version, with preference keys below. Retrieve migrates anything lower.
        /// </summary>
        internal const int CURRENT_SESSION_DATA_VERSION = 2;
        internal const string EXPIRY = "Session_Expiry";
        internal const string EXPIRY_SOON = "Session_Expiry_Soon";
        internal const string LAST_EVENT_TIME_STAMP = "Session_LastEventTimeStamp";
        internal const string SESSION_DATA_VERSION = "Session_DataVersion";
        internal const string START_EVENT_TIME_STAMP = "Session_StartEventTimeStamp";
        internal const string TOKEN = "Session_Token";
        internal const string SESSION_INFO = "Session_Info";

        private readonly ISystemTimeProvider timeProvider;
        private readonly IUserPreference userPreference;


        public Session(IUserPreference userPreference, ISystemTimeProvider timeProvider)
        {
            this.userPreference = userPreference ?? throw new ArgumentNullException(nameof(userPreference));
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
        }

        public Account Account { get; set; }
        public bool IsMetadataAvailable { get; set; }
        public LogOnType LogOnType { get; set; }
        public SessionProperties SessionProperties { get; set; }
        public SessionInfo SessionInfo { get; internal set; }
        public string Token { get; internal set; }

        internal DateTime Expiry { get; set; }
        internal DateTime ExpirySoon { get; set; }
        internal DateTime LastEventTimeStamp { get; set; }
        internal SubscriptionPlan PreviousSubscriptionPlan { get; set; }
        internal ResponseError ResponseError { get; set; }
        internal DateTime StartTimeStamp { get; set; }


        internal virtual void Retrieve()
        {
            lock (userPreference)
            {
                // A missing key defaults to the current version, so only data stored with an
                // explicitly lower number is migrated. Example: at version 1, a token under
                // "sessionToken" moves to Session_Token and version 2 is recorded, all applied
                // before the reads below pick it up.
                int sessionDataVersion = userPreference.GetInt(SESSION_DATA_VERSION, CURRENT_SESSION_DATA_VERSION);
                if (sessionDataVersion < CURRENT_SESSION_DATA_VERSION)
                {
                    IUserPreferenceEditor editor = userPreference.Edit();
                    string oldToken = userPreference.GetString("sessionToken", "");
                    if (!string.IsNullOrEmpty(oldToken))
                    {
                        editor.RemoveValue("sessionToken");
                        editor.SetString(TOKEN, oldToken);
                    }

                    editor.SetInt(SESSION_DATA_VERSION, CURRENT_SESSION_DATA_VERSION);
                    editor.ApplyChanges();
                }

                Expiry = userPreference.GetDate(EXPIRY, CommunicationConstants.EPOCH_TIME_ZERO);
                // Without a stored value this falls back to Expiry, which keeps WillExpireSoon
                // false.
                ExpirySoon = userPreference.GetDate(EXPIRY_SOON, Expiry);
                LastEventTimeStamp =
                    userPreference.GetDate(LAST_EVENT_TIME_STAMP, CommunicationConstants.EPOCH_TIME_ZERO);
                StartTimeStamp = userPreference.GetDate(START_EVENT_TIME_STAMP, CommunicationConstants.EPOCH_TIME_ZERO);
                Token = userPreference.GetString(TOKEN, null);

                var sessionInfoJson = userPreference.GetString(SESSION_INFO, "");
                // When nothing is stored, deserialization yields null and a fresh SessionInfo
                // replaces it.
                SessionInfo = JsonConvert.DeserializeObject<SessionInfo>(sessionInfoJson) ?? new SessionInfo();
            }
        }

        internal virtual void Store()
        {
            lock (userPreference)
            {
                IUserPreferenceEditor editor = userPreference.Edit();
                editor.SetDate(EXPIRY, Expiry);
                editor.SetDate(EXPIRY_SOON, ExpirySoon);
                editor.SetDate(LAST_EVENT_TIME_STAMP, LastEventTimeStamp);
                editor.SetDate(START_EVENT_TIME_STAMP, StartTimeStamp);
                editor.SetString(TOKEN, Token);
                // Recording the version here lets a later Retrieve skip the migration.
                editor.SetInt(SESSION_DATA_VERSION, CURRENT_SESSION_DATA_VERSION);
                var sessionInfoJson = JsonConvert.SerializeObject(SessionInfo);
                editor.SetString(SESSION_INFO, sessionInfoJson);
                editor.ApplyChanges();
            }
        }

        /// <summary>
        /// With both times at the epoch zero value, IsExpired is true for any later time. Store
        /// persists the change at once.
        /// </summary>
        internal void Expired()
        {
            Expiry = CommunicationConstants.EPOCH_TIME_ZERO;
            ExpirySoon = CommunicationConstants.EPOCH_TIME_ZERO;
            Store();
        }

        /// <summary>
        /// Clears the token and info before calling Expired, because Expired calls Store, so the
        /// cleared values are persisted too.
        /// </summary>
        internal void Invalidate()
        {
            Token = null;
            SessionInfo = new SessionInfo();
            Expired();
        }

        /// <summary>
        /// An expiry equal to the current time already counts as expired.
        /// </summary>
        internal bool IsExpired()
        {
            return Expiry <= timeProvider.Now();
        }

        internal bool IsValid()
        {
            return !string.IsNullOrEmpty(Token);
        }

        /// <summary>
        /// True only while ExpirySoon &lt;= now &lt; Expiry. With ExpirySoon 11:50 and Expiry
        /// 12:00, 11:55 gives true, and both 11:45 and 12:00 give false.
        /// </summary>
        internal bool WillExpireSoon()
        {
            return !IsExpired() && ExpirySoon <= timeProvider.Now();
        }
    }

    public class SongQueueLimit : DataModel
    {
        public int Value { get; set; }
    }

    public class StoreAccount : DataModel
    {
        public RecurlyAccount Recurly { get; set; }

        public class RecurlyAccount
        {
            public string EditAccountUrl { get; set; }
            public string EditBillingInfoUrl { get; set; }
            public string ViewInvoicesUrl { get; set; }
        }
    }

    public class StoreAvailableProducts : DataModel
    {
        /// <summary>
        /// Both lists are get-only, start empty and share the SubscriptionProduct type.
        /// </summary>
        public List<SubscriptionProduct> NonSubscriptionProducts { get; } = new List<SubscriptionProduct>();
        public List<SubscriptionProduct> SubscriptionProducts { get; } = new List<SubscriptionProduct>();
    }

    public class SubscriptionProduct : DataModel
    {
        public long DurationInSec { get; set; }
        public bool IsTrial { get; set; }
        public string ProductId { get; set; }
        public long TrialDurationInSec { get; set; }
        public string SubscriptionUrl { get; set; }
    }

    public class UserPreferenceCenterData : DataModel
    {
        public string Url { get; set; }
    }
}
