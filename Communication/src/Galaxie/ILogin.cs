/*
 * Declares the sign-in and session contract for the client. Each log-on, upgrade, receipt or
 * preference call is asynchronous and returns a Promise that resolves with a Session or a
 * dedicated answer type, or rejects with an Error. Two events report log-off and session refresh
 * to listeners.
 */
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using Cyrodor.UI.Core.API.Utils;
using System.Collections.Generic;

namespace Communication.Galaxie
{
	public interface ILogin
	{
		// event
		event System.Action OnSessionLogOff;
		event System.Action<Session> OnSessionRefreshed;
		// method
		Promise<Session, Error> ValidateReceipt (StoreSubscriptionParameter storeSubscriptionParameter);
		Promise<Session, Error> ApproveAgreements ();
		Promise<Session, Error> LogOnFacebook (string accessToken);
		/// <summary>
		/// The Facebook and Apple guest upgrades resolve with their own answer types, while
		/// GuestUpgradeToUserPass resolves with a Session.
		/// </summary>
		Promise<GuestUpgradeFacebookAnswer, Error> GuestUpgradeToFacebook (string accessToken);
		Promise<GuestUpgradeAppleAnswer, Error> GuestUpgradeToApple (string accessToken);
		Promise<Session, Error> LogOnUser (string userName, string password);
		Promise<Session, Error> LogOnGuestMode (string guestID);
		Promise<Session, Error> LogOnApple (string accessToken);
		Promise<Session, Error> GuestUpgradeToUserPass (string email, string password);
		Promise<Session, Error> CreateLogOnUser (string userName, string password, string email);
		Promise<Session, Error> LogOnUserDevice ();
		Promise<Session, Error> RefreshSession (bool isNewSession);
		Promise<CyrodorVoid, Error> LogOff ();
		Promise<Session, Error> SendMarketingPreferences (IEnumerable<MailingListInfo> infos);
		/// <summary>
		/// This is the only synchronous member; all the others return promises.
		/// </summary>
		bool HasAOldSessionToken ();
	}
}
