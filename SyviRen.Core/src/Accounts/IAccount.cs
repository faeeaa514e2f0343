using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MobileAPI.Model;
using Communication.Galaxie;

namespace SyviRen.Core.Accounts
{
    /// <summary>
    /// IAccount interface providing members necessary to handle account implementations.
    /// </summary>
    public interface IAccount : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the email.
        /// </summary>
        /// <value>The email.</value>
        string Email { get; }

        /// <summary>
        /// Gets the list of features from the session.
        /// </summary>
        /// <value>The list of features supported by the session.</value>
        IList<Feature> Features { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="T:SyviRen.Core.Accounts.IAccount"/> is expired.
        /// </summary>
        /// <value><c>true</c> if the account is expired; otherwise, <c>false</c>.</value>
        bool IsExpired { get; }

        /// <summary>
        /// Gets the type of log on.
        /// </summary>
        /// <value>The type of log on.</value>
        LogOnType LogOnType { get; }

        /// <summary>
        /// Gets the payment group the client is connected to.
        /// </summary>
        /// <value>The payment group the client is connected to.</value>
        string PaymentGroup { get; }

        /// <summary>
        /// Gets Session.
        /// </summary>
        SessionInfo SessionInfo { get; }

        /// <summary>
        /// Gets the type of the subscription.
        /// </summary>
        /// <value>The type of the subscription.</value>
        SubscriptionType SubscriptionType { get; }

        /// <summary>
        /// Gets the plan of the subscription
        /// </summary>
        /// <value>The subscription plan.</value>
        SubscriptionPlan SubscriptionPlan { get; }

        /// <summary>
        /// The preroll ads period allowed for the user, including the Honey Moon period.
        /// </summary>
        TimeSpan AdsPrerollPeriod { get; }

        /// <summary>
        /// The time in datetime when the user subscirption ends.
        /// </summary>

        DateTime SubscriptionEndDate { get; }

        /// <summary>
        /// Gets the account session properties, contains the sessiontoken and the SessionExpires.
        /// </summary>
        SessionProperties SessionProperties { get; }

        /// <summary>
        /// True while the user is still inside the honeymoon period that AdsPrerollPeriod includes.
        /// </summary>
        bool IsWithinHoneymoon ();
    }
}
