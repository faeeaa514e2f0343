/*
 * Holds the signed-in account's state (email, logon type, subscription details, features and
 * session data) and calls NotifyPropertyChanged only when a setter receives a different value. The
 * internal setters let only this assembly write that state. It also keeps a trial timestamp in
 * user preferences under "trialTimeStamp". The constructor loads that timestamp, or seeds it with
 * the current time when none is stored. IsWithinHoneymoon measures the time elapsed since the
 * timestamp against HoneymoonPeriod, and ResetHoneymoon restarts that window and saves it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Communication.Galaxie;
using MobileAPI.Model;
using SyviRen.Core.Model;
using Cyrodor.UI.Core.API.Utils.Time;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Accounts
{
    public class Account : DataModelExtension, IAccount, INotifyPropertyChanged
    {
        private readonly ISystemTimeProvider timeProvider;

        private readonly IUserPreference userPreference;

        private string email;

        private LogOnType logOnType;

        private IList<Feature> features = new List<Feature>();

        /// <summary>
        /// Starts as a SessionInfo built with all seven arguments null, so the getter returns an
        /// object rather than null before any session is assigned.
        /// </summary>
        private SessionInfo sessionInfo = new SessionInfo(null, null, null, null, null, null, null);

        private SessionProperties sessionProperties;

        private DateTime subscriptionEndDate;

        private SubscriptionPlan subscriptionPlan;

        private TimeSpan subscriptionRemainingTime;

        private SubscriptionType subscriptionType;

        public Account(ISystemTimeProvider timeProvider, IUserPreference userPreference)
        {
            // Both dependencies are checked before RetrieveTrialTimeStamp runs, because that
            // method reads the preferences and the clock.
            this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
            this.userPreference = userPreference ?? throw new ArgumentNullException("userPreference");

            RetrieveTrialTimeStamp();
        }

        public virtual string Email
        {
            get => email;
            internal set
            {
                // The equality guard skips the notification when the value is unchanged; the other
                // setters use the same pattern except Features.
                if (value == email)
                {
                    return;
                }

                email = value;
                NotifyPropertyChanged(nameof(Email));
            }
        }

        public virtual LogOnType LogOnType
        {
            get => logOnType;
            internal set
            {
                if (value == logOnType)
                {
                    return;
                }

                logOnType = value;
                NotifyPropertyChanged(nameof(LogOnType));
            }
        }

        public virtual SubscriptionPlan SubscriptionPlan
        {
            get => subscriptionPlan;
            internal set
            {
                if (value == subscriptionPlan)
                {
                    return;
                }

                subscriptionPlan = value;
                NotifyPropertyChanged(nameof(SubscriptionPlan));
            }
        }

        public virtual TimeSpan SubscriptionRemainingTime
        {
            get => subscriptionRemainingTime;
            internal set
            {
                if (value == subscriptionRemainingTime)
                {
                    return;
                }

                subscriptionRemainingTime = value;
                NotifyPropertyChanged(nameof(SubscriptionRemainingTime));
            }
        }

        public virtual SubscriptionType SubscriptionType
        {
            get => subscriptionType;
            internal set
            {
                if (value == subscriptionType)
                {
                    return;
                }

                subscriptionType = value;
                NotifyPropertyChanged(nameof(SubscriptionType));
            }
        }

        /// <summary>
        /// Computed on each read from SubscriptionPlan. No notification is raised for IsExpired
        /// itself, so listeners have to watch SubscriptionPlan instead.
        /// </summary>
        public bool IsExpired => SubscriptionPlan == SubscriptionPlan.None;

        public TimeSpan AdsPrerollPeriod { get; set; }

        public IList<Feature> Features
        {
            get => features;
            // There is no equality check here, so assigning the same list again still raises a
            // notification.
            internal set
            {
                features = value;
                NotifyPropertyChanged(nameof(Features));
            }
        }

        public TimeSpan HoneymoonPeriod { get; set; }

        public string PaymentGroup { get; set; }

        public SessionInfo SessionInfo
        {
            get => sessionInfo;
            internal set
            {
                // Compares references, so a new SessionInfo instance with equal contents still
                // replaces the old one and notifies.
                if (ReferenceEquals(value, sessionInfo))
                {
                    return;
                }

                sessionInfo = value;
                NotifyPropertyChanged(nameof(SessionInfo));
            }
        }

        public SessionProperties SessionProperties
        {
            get => sessionProperties;
            internal set
            {
                if (value == sessionProperties)
                {
                    return;
                }

                sessionProperties = value;
                NotifyPropertyChanged(nameof(SessionProperties));
            }
        }

        public DateTime SubscriptionEndDate
        {
            get => subscriptionEndDate;
            internal set
            {
                if (value == subscriptionEndDate)
                {
                    return;
                }

                subscriptionEndDate = value;
                NotifyPropertyChanged(nameof(SubscriptionEndDate));
            }
        }

        public bool IsWithinHoneymoon()
        {
            // With a HoneymoonPeriod of 3 days, a stamp set 2 days ago gives 2 <= 3, so the result
            // is true; at exactly 3 days it is still true because the comparison is inclusive.
            return timeProvider.Now() - TrialTimeStamp <= HoneymoonPeriod;
        }

        public void ResetHoneymoon()
        {
            // Updates the in-memory stamp first, so StoreTrialTimeStamp persists the new value.
            TrialTimeStamp = timeProvider.Now();
            StoreTrialTimeStamp();
        }

        internal DateTime TrialTimeStamp { get; set; }

        internal void RetrieveTrialTimeStamp()
        {
            // Locks on the shared preferences object so the read-or-seed step does not interleave
            // with StoreTrialTimeStamp. That method takes the same lock again inside this block,
            // which C# monitors allow for the same thread.
            lock (userPreference)
            {
                var trialTimeStamp = userPreference.GetDate("trialTimeStamp", DateTime.MinValue);
                // DateTime.MinValue is the fallback passed to GetDate and means nothing was
                // stored. In that case the current time is saved, so later instances reuse it
                // instead of restarting the window.
                if (trialTimeStamp != DateTime.MinValue)
                {
                    TrialTimeStamp = trialTimeStamp;
                    return;
                }

                TrialTimeStamp = timeProvider.Now();
                StoreTrialTimeStamp();
            }
        }

        internal void StoreTrialTimeStamp()
        {
            lock (userPreference)
            {
                // Changes go through an editor and take effect only when ApplyChanges is called.
                var userPreferenceEditor = userPreference.Edit();
                userPreferenceEditor.SetDate("trialTimeStamp", TrialTimeStamp);
                userPreferenceEditor.ApplyChanges();
            }
        }
    }
}
