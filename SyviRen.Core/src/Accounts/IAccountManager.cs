using System.Collections.Generic;
using System.Collections.Immutable;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using BeldeFen;
using Cyrodor.UI.Core.API.Utils;
using Communication.Galaxie;

namespace SyviRen.Core.Accounts
{
	/// <summary>
	/// IAccountManager interface providing members necessary to handle account
	/// (standard, facebook, apple, guest mode).
	/// </summary>
	public interface IAccountManager
	{
		/// <summary>
		/// Apples the log on.
		/// </summary>
		/// <param name="accessToken">Access token.</param>
		Promise<CyrodorVoid, Error> AppleLogOn (string accessToken);

		/// <summary>
		/// Approves the agreements.
		/// </summary>
		/// <returns>Promise.</returns>
		Promise<CyrodorVoid, Error> ApproveAgreements ();

		/// <summary>
		/// Creates the log on.
		/// </summary>
		/// <returns>The log on.</returns>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		/// <param name="email">Email.</param>
		Promise<CyrodorVoid, Error> CreateLogOn (string userName, string password, string email);

		/// <summary>
		/// Facebooks the log on.
		/// </summary>
		/// <param name="accessToken">Access token.</param>
		Promise<CyrodorVoid, Error> FacebookLogOn (string accessToken);

		/// <summary>
		/// Guests the log on.
		/// </summary>
		/// <param name="guestID">Guest identifier.</param>
		Promise<CyrodorVoid, Error> GuestModeLogOn (string guestID);

		/// <summary>
		/// Guests the upgrade to apple.
		/// </summary>
		/// <param name="accessToken">Access token.</param>
		Promise<CyrodorVoid, Error> GuestUpgradeToApple (string accessToken);

		/// <summary>
		/// Guests the upgrade to facebook.
		/// </summary>
		/// <param name="accessToken">Access token.</param>
		Promise<CyrodorVoid, Error> GuestUpgradeToFacebook (string accessToken);

		/// <summary>
		/// Guests the upgrade to user pass.
		/// </summary>
		/// <param name="email">Email.</param>
		/// <param name="password">Password.</param>
		Promise<CyrodorVoid, Error> GuestUpgradeToUserPass (string email, string password);

		/// <summary>
		/// Logs off.
		/// </summary>
		Promise<CyrodorVoid, Error> LogOff ();

		/// <summary>
		/// Logs the on.
		/// </summary>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		Promise<CyrodorVoid, Error> LogOn (string userName, string password);

		/// <summary>
		/// Gets the session token.
		/// </summary>
		/// <returns>The session token.</returns>
		string GetSessionToken ();

		/// <summary>
		/// Gets a value indicating whether this instance is account login in process.
		/// </summary>
		/// <value><c>true</c> if this instance is account login in process; otherwise, <c>false</c>.</value>
		bool IsAccountLoginInProcess { get; set; }

		/// <summary>
		/// Sends the marketing preferences.
		/// </summary>
		/// <param name="infos">Infos.</param>
		Promise<CyrodorVoid, Error> SendMarketingPreferences (IEnumerable<MailingListInfo> infos);

		/// <summary>
		/// Refreshes the session.
		/// </summary>
		/// <returns>The session.</returns>
		Promise<CyrodorVoid, Error> RefreshSession ();

		/// <summary>
		/// Validates the receipt.
		/// </summary>
		/// <returns>The receipt.</returns>
		/// <param name="purchaseData">Purchase data.</param>
		/// <param name="purchaseSignature">Purchase signature.</param>
		/// <param name="product">Product.</param>
		/// <param name="appsflyerId">Apps flyer ID</param>
		/// <param name="advertisingId">Advertising ID</param>
		/// <param name="vendorId">Vendor ID</param>
		Promise<CyrodorVoid, Error> ValidateReceipt(string purchaseData, string purchaseSignature, IProduct product, string appsflyerId, string advertisingId, string vendorId);
	}
}
