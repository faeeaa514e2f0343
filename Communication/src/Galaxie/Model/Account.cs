/*
 * Carries a user's account and subscription state as plain settable properties; only the two
 * period properties start with values other than their type defaults, taken from the constants
 * below.
 */
using System;
using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    public class Account : DataModel
    {
        /// <summary>
        /// Ten minutes in seconds (10 × 60 = 600), the starting AdsPrerollPeriod.
        /// </summary>
        private const long DEFAULT_ADS_PREROLL_PERIOD_SECONDS = 10 * 60; // 10 mn
        /// <summary>
        /// Two hours in seconds (2 × 60 × 60 = 7200), the starting HoneymoonPeriod.
        /// </summary>
        private const long DEFAULT_HONEYMOON_PERIOD_SECONDS = 2 * 60 * 60; // 2 hours

        #region Properties

        public string Email
        {
            get;
            set;
        }

        public List<Feature> Features
        {
            get;
            set;
        }

        public string PaymentGroup
        {
            get;
            set;
        }

        public string ProviderId
        {
            get;
            set;
        }

        public SubscriptionPlan SubscriptionPlan
        {
            get;
            set;
        }

        /// <summary>
        /// The parser sets this to TimeSpan.MaxValue for infinite subscriptions and TimeSpan.Zero
        /// when no remaining time is given.
        /// </summary>
        public TimeSpan SubscriptionRemainingTime
        {
            get;
            set;
        }

        public SubscriptionType SubscriptionType
        {
            get;
            set;
        }
        
        /// <summary>
        /// Starts at 00:10:00 until a caller assigns another value.
        /// </summary>
        public TimeSpan AdsPrerollPeriod
        {
            get;
            set;

        } = TimeSpan.FromSeconds(DEFAULT_ADS_PREROLL_PERIOD_SECONDS);
        #endregion

        /// <summary>
        /// Starts at 02:00:00 until a caller assigns another value.
        /// </summary>
        public TimeSpan HoneymoonPeriod
        {
            get;
            set;

        } = TimeSpan.FromSeconds(DEFAULT_HONEYMOON_PERIOD_SECONDS);

    }
}
