/*
 * Wraps an ILogin service so that log-on, account creation, guest upgrades, session refresh and
 * receipt validation all return a Promise<CyrodorVoid, Error>, and every failure is also reported
 * to the error notifier. None of those calls writes the account directly. The constructor
 * subscribes to the login's session-refreshed event, and each new Session is copied into the
 * shared Account model, with its token kept for GetSessionToken. An InvalidSessionToken error from
 * the notifier starts a session refresh, and log-off events reset the account to guest mode.
 * Dispose detaches these event handlers.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Accounts;
using SyviRen.Core.MarketingCloud;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;

namespace SyviRen.Core.Accounts
{
	internal class AccountManager : IAccountManager
	{
		public AccountManager(Account account, ILogin login, IErrorNotifier errorNotifier, ISystemTimeProvider timeProvider, IGuestID guestID,
			IMarketingCloudUtils marketingCloudUtils)
		{
			if (login == null)
				throw new ArgumentNullException("login");
			this.login = login;
			// These subscriptions, and the one on errorNotifier below, stay attached until
			// Dispose(true) removes them.
			this.login.OnSessionRefreshed += SessionRefreshed;
			this.login.OnSessionLogOff += OnSessionLogOff;

			if (errorNotifier == null)
				throw new ArgumentNullException("errorNotifier");
			this.errorNotifier = errorNotifier;
			this.errorNotifier.OnError += OnErrorNotifier;

			if (timeProvider == null)
				throw new ArgumentNullException("timeProvider");
			this.timeProvider = timeProvider;

			if (guestID == null)
				throw new ArgumentNullException("guestID");
			this.guestID = guestID;

			if (account == null)
				throw new ArgumentNullException("account");
			this.account = account;

			if (marketingCloudUtils == null)
				throw new ArgumentNullException("marketingCloudUtils");
			this.marketingCloudUtils = marketingCloudUtils;
		}

		public virtual Promise<CyrodorVoid, Error> ApproveAgreements()
		{
			// The returned promise fulfils with null once the login call yields a session; the
			// session itself is discarded here and reaches the account only through
			// SessionRefreshed.
			return InitializeLogOnPromise(login.ApproveAgreements());
		}

		public virtual Promise<CyrodorVoid, Error> LogOff()
		{
			// The local reset runs before the request is made, so the account is already in guest
			// mode whether or not the server log-off later succeeds.
			OnLogout();
			return login.LogOff();
		}

		public virtual Promise<CyrodorVoid, Error> RefreshSession()
		{
			var promise = new Promise<CyrodorVoid, Error>();
			// Passes true, whereas the refresh triggered by an invalid-token error in
			// OnErrorNotifier passes false.
			var communicationPromise = login.RefreshSession(true);
			communicationPromise.OnThen += (newSession) =>
			{
				promise.Fulfill(null);
			};
			communicationPromise.OnOtherwise += (error) =>
			{
				errorNotifier.NotifyError(error);
				promise.Fail(error);
			};
			return promise;
		}

		public virtual Promise<CyrodorVoid, Error> SendMarketingPreferences(IEnumerable<MailingListInfo> infos)
		{
			return InitializeLogOnPromise(login.SendMarketingPreferences(infos));
		}

		public Promise<CyrodorVoid, Error> AppleLogOn(string accessToken)
		{
			var communicationPromise = login.LogOnApple(accessToken);
			return InitializeLogOnPromise(communicationPromise);
		}

		public Promise<CyrodorVoid, Error> CreateLogOn(string userName, string password, string email)
		{
			var communicationPromise = login.CreateLogOnUser(userName, password, email);
			return InitializeLogOnPromise(communicationPromise);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public Promise<CyrodorVoid, Error> FacebookLogOn(string accessToken)
		{
			var communicationPromise = login.LogOnFacebook(accessToken);
			return InitializeLogOnPromise(communicationPromise);
		}

		public string GetSessionToken()
		{
			return sessionToken;
		}

		public Promise<CyrodorVoid, Error> GuestModeLogOn(string guestID)
		{
			var communicationPromise = login.LogOnGuestMode(guestID);
			return InitializeLogOnPromise(communicationPromise);
		}

		public Promise<CyrodorVoid, Error> GuestUpgradeToApple(string accessToken)
		{
			// The flag stays true until the login answer resolves either way. CheckRenewGuestID
			// runs before the session promise is fulfilled, so the guest ID has already been reset
			// by the time the returned promise succeeds.
			IsAccountLoginInProcess = true;
			var loginAnswer = login.GuestUpgradeToApple(accessToken);
			var communicationPromise = new Promise<Session, Error>();
			loginAnswer.OnThen += (answer) =>
			{
				CheckRenewGuestID(answer.AccountAction);
				communicationPromise.Fulfill(answer.Session);
				IsAccountLoginInProcess = false;
			};
			loginAnswer.OnOtherwise += (error) =>
			{
				communicationPromise.Fail(error);
				IsAccountLoginInProcess = false;
			};

			return InitializeLogOnPromise(communicationPromise);
		}

		public Promise<CyrodorVoid, Error> GuestUpgradeToFacebook(string accessToken)
		{
			IsAccountLoginInProcess = true;
			var loginAnswer = login.GuestUpgradeToFacebook(accessToken);
			var communicationPromise = new Promise<Session, Error>();
			loginAnswer.OnThen += (answer) =>
			{
				CheckRenewGuestID(answer.AccountAction);
				communicationPromise.Fulfill(answer.Session);
				IsAccountLoginInProcess = false;
			};
			loginAnswer.OnOtherwise += (error) =>
			{
				communicationPromise.Fail(error);
				IsAccountLoginInProcess = false;
			};

			return InitializeLogOnPromise(communicationPromise);
		}

		public Promise<CyrodorVoid, Error> GuestUpgradeToUserPass(string email, string password)
		{
			// Unlike the Apple and Facebook upgrades, this path neither sets
			// IsAccountLoginInProcess nor inspects the account action to renew the guest ID.
			var communicationPromise = login.GuestUpgradeToUserPass(email, password);
			return InitializeLogOnPromise(communicationPromise);
		}

		public bool HasAOldSessionToken()
		{
			return login.HasAOldSessionToken();
		}

		public Promise<CyrodorVoid, Error> LogOn(string userName, string password)
		{
			var communicationPromise = login.LogOnUser(userName, password);
			return InitializeLogOnPromise(communicationPromise);
		}

		public Promise<CyrodorVoid, Error> ValidateReceipt(string purchaseData, string purchaseSignature,
			BeldeFen.IProduct product, string appsflyerId, string advertisingId, string vendorId)
		{
			var platformParameter = new StoreSubscriptionParameter{PurchaseData = purchaseData, Signature = purchaseSignature};

			// Only Android and iOS are mapped onto the request's own Platform enum; any other
			// device platform throws before a request is sent.
			switch (DeviceUtils.Platform)
			{
				case Cyrodor.UI.Core.API.Utils.Platform.Android:
					platformParameter.Platform = Communication.Galaxie.Request.Parameters.Platform.Android;
					break;

				case Cyrodor.UI.Core.API.Utils.Platform.IOS:
					platformParameter.Platform = Communication.Galaxie.Request.Parameters.Platform.IOS;
					break;

				default:
					throw new ArgumentException("Platform " + DeviceUtils.Platform + " not supported.");
			}

			if (product != null)
			{
				// Store prices come in micros, so dividing by one million gives currency units:
				// 4990000 micros becomes 4.99f.
				platformParameter.PaymentInfoParameter = new PaymentInfoParameter
				{
					Price = product.PriceMicros / 1000000f,
					Currency = product.CurrencyCode
				};

				// Introductory pricing is only sent when a product was given; otherwise the whole
				// payment block is omitted.
				if (product.HasIntroductoryPrice)
				{
					platformParameter.PaymentInfoParameter.IntroPriceInfo = new IntroPriceInfoParameter
					{
						IntroPrice = product.IntroductoryPriceMicros / 1000000f,
						IntroPriceCycles = (int)product.IntroductoryPriceCycles
					};
				}
			}

			// The advertising and vendor IDs are sent only when an Appsflyer ID exists, even if
			// they are non-empty themselves.
			if (!string.IsNullOrEmpty(appsflyerId))
			{
				platformParameter.AppsflyerParameter = new AppsflyerParameter
				{
					AdvertisingId = advertisingId,
					AppsflyerId = appsflyerId,
					VendorId = vendorId
				};
			}

			var communicationPromise = login.ValidateReceipt(platformParameter);
			return ValidateReceipt(communicationPromise);
		}

		protected virtual void Dispose(bool disposing)
		{
			// With disposing false nothing happens; only the managed event subscriptions are
			// released.
			if (disposing)
			{
				login.OnSessionRefreshed -= SessionRefreshed;
				login.OnSessionLogOff -= OnSessionLogOff;
				errorNotifier.OnError -= OnErrorNotifier;
			}
		}

		protected void ParseAccount(Account model, Session communicationModel)
		{
			// Every field copy below happens between EditMode being set to true here and back to
			// false at the end.
			model.EditMode = true;
			model.SessionProperties = communicationModel.SessionProperties;
			model.LogOnType = communicationModel.LogOnType;
			model.SessionInfo = communicationModel.SessionInfo;

			var communicationAccount = communicationModel.Account;
			model.SubscriptionPlan = communicationAccount.SubscriptionPlan;
			model.SubscriptionType = communicationAccount.SubscriptionType;
			model.Email = communicationAccount.Email;

			// The clock is read once, so the end date is relative to the moment of parsing.
			var now = timeProvider.Now();
			model.SubscriptionRemainingTime = communicationAccount.SubscriptionRemainingTime;
			model.Features = communicationAccount.Features;
			model.PaymentGroup = communicationAccount.PaymentGroup;
			model.AdsPrerollPeriod = communicationAccount.AdsPrerollPeriod;
			model.HoneymoonPeriod = communicationAccount.HoneymoonPeriod;
			// TimeSpan.MaxValue marks a subscription with no end and maps to DateTime.MaxValue,
			// since adding it to now would overflow DateTime. For example, 30 days remaining
			// parsed at noon yields noon thirty days later.
			model.SubscriptionEndDate = communicationAccount.SubscriptionRemainingTime != TimeSpan.MaxValue
				? now.Add(communicationAccount.SubscriptionRemainingTime)
				: DateTime.MaxValue;

			model.EditMode = false;
		}

		/// <summary>
		/// Controls when the guest ID has to be restored to a new one.
		/// </summary>
		/// <remarks>
		/// When a user creates or upgrades an account, we have to reset the guest ID to generate a new one for the next user.
		/// A plain log in keeps the current guest ID.
		/// </remarks>
		/// <param name="accountAction">Kind of upgrade.</param>
		void CheckRenewGuestID(string accountAction)
		{
			// Any other value, including null, matches no case and leaves the guest ID unchanged.
			switch (accountAction)
			{
				case "CREATE":
				case "UPGRADE":
					guestID.ResetId();
					break;
				case "LOGIN":
					break;
			}
		}

		Promise<CyrodorVoid, Error> InitializeLogOnPromise(Promise<Session, Error> communicationPromise)
		{
			var promise = new Promise<CyrodorVoid, Error>();
			// The session is ignored here; account fields are filled only by SessionRefreshed
			// through the login event.
			communicationPromise.OnThen += (newSession) =>
			{
				promise.Fulfill(null);
			};
			communicationPromise.OnOtherwise += (error) =>
			{
				errorNotifier.NotifyError(error);
				promise.Fail(error);
			};

			return promise;
		}

		void OnErrorNotifier(Error error)
		{
			// Only invalid-token errors trigger a refresh. The returned promise is ignored, so the
			// result reaches the account only through the OnSessionRefreshed event.
			if (error.ErrorType == ErrorType.InvalidSessionToken)
			{
				login.RefreshSession(false);
			}
		}

		void OnLogout()
		{
			// Resets only the log-on type and plan; the other account fields and the cached
			// session token keep their previous values.
			account.LogOnType = LogOnType.GuestMode;
			account.SubscriptionPlan = SubscriptionPlan.None;

			marketingCloudUtils.EnableInAppMessaging(false);
		}

		void OnSessionLogOff()
		{
			// LogOff already resets the account before calling the login service, so a later
			// OnSessionLogOff event finds GuestMode and skips a second reset.
			if (account.LogOnType != LogOnType.GuestMode)
			{
				OnLogout();
			}
		}

		void SessionRefreshed(Session newSession)
		{
			ParseAccount(account, newSession);
			// The token is stored after the account is parsed, so GetSessionToken returns null
			// until the first refresh.
			sessionToken = newSession.Token;

			if (!isInitialized)
			{
				isInitialized = true;
			}
		}

		Promise<CyrodorVoid, Error> ValidateReceipt(Promise<Session, Error> communicationPromise)
		{
			var promise = new Promise<CyrodorVoid, Error>();
			// Same wrapping as InitializeLogOnPromise: the returned session is dropped and a
			// failure is reported before the promise fails.
			communicationPromise.OnThen += (newSession) =>
			{
				promise.Fulfill(null);
			};
			communicationPromise.OnOtherwise += (error) =>
			{
				errorNotifier.NotifyError(error);
				promise.Fail(error);
			};

			return promise;
		}

		readonly Account account;
		readonly IErrorNotifier errorNotifier;
		readonly IGuestID guestID;
		readonly ILogin login;
		readonly ISystemTimeProvider timeProvider;
		readonly IMarketingCloudUtils marketingCloudUtils;
		bool isInitialized;
		string sessionToken;
		/// <summary>
		/// Set and cleared only by the Apple and Facebook guest upgrades, although the setter is
		/// public.
		/// </summary>
		public bool IsAccountLoginInProcess { get; set; }
	}
}
