/*
 * Data contract for an account: email, subscription plan, type and remaining time, features,
 * payment group, and two period settings with built-in defaults that the session parser can
 * replace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyviRen.Communication.API.Model
{
	[DataContract(Name = "Account", Namespace = "SyviRen.Communication.API.Model")]
	public class Account : DataModel
	{
		private const long DEFAULT_ADS_PREROLL_PERIOD_SECONDS = 600;	// 10 minutes
		private const long DEFAULT_HONEYMOON_PERIOD_SECONDS = 7200;  // 2 hours

		public string Email { get; set;}
		/// <summary>
		/// Has no initializer, so it stays null until assigned; the session parser sets it only
		/// when the session carries features.
		/// </summary>
		public List<Feature> Features { get; set; }
		public string PaymentGroup { get; set; }
		public string ProviderId { get; set; }
		public SubscriptionPlan SubscriptionPlan { get; set; }
		public TimeSpan SubscriptionRemainingTime { get; set; }
		public SubscriptionType SubscriptionType { get; set; }
		public TimeSpan AdsPrerollPeriod { get; set; } = TimeSpan.FromSeconds(DEFAULT_ADS_PREROLL_PERIOD_SECONDS);
		public TimeSpan HoneymoonPeriod { get; set; } = TimeSpan.FromSeconds(DEFAULT_HONEYMOON_PERIOD_SECONDS);
	}
}
