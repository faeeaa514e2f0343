using SyviRen.Communication.API.Model;
using SyviRen.Communication.API.Parameters;
using Cyrodor.UI.Core.API.Utils;
using System;
using System.Collections.Generic;

namespace SyviRen.Communication.API
{
    /// <summary>
    /// Authentication provider interface for accessing Login APIs.
    /// </summary>
    public interface ILogin
    {
        /// <summary>
        /// Retrieves account agreements on server side 
        /// </summary>
        /// <returns></returns>
        Promise<Session, Error> ApproveAgreements();

        /// <summary>
        /// Create and login a user.
        /// </summary>
        /// <param name="userName">User name.</param>
        /// <param name="password">Password.</param>
        /// <param name="email">Email.</param>
        /// <returns>The session.</returns>
        Promise<Session, Error> CreateLogOnUser(string userName, string password, string email);

        /// <summary>
        /// Merge a profile logged with an Apple account into the current profile
        /// </summary>
        /// <param name="accessToken">Access token.</param>
        /// <returns>The Apple merge status reponse.</returns>
        Promise<GuestUpgradeAppleAnswer, Error> GuestUpgradeToApple(string accessToken);

        /// <summary>
        /// Merge a profile logged with a Facebook account into the current profile
        /// </summary>
        /// <param name="accessToken">Access token.</param>
        /// <returns>The Facebook merge status reponse.</returns>
        Promise<GuestUpgradeFacebookAnswer, Error> GuestUpgradeToFacebook(string accessToken);

        /// <summary>
        /// Merge a profile logged with a user account into the current profile
        /// </summary>
        /// <param name="email">User email.</param>
        /// <param name="password">User password.</param>
        /// <returns>The merge status reponse.</returns>
        Promise<Session, Error> GuestUpgradeToUserPass(string email, string password);

        /// <summary>
        /// Determine whether or not we have a stored Token and TokenKey for the previously logged in user
        /// </summary>
        /// <returns><c>true</c>, if a token and key exist, <c>false</c> otherwise.</returns>
        bool HasAOldSessionToken();

        /// <summary>
        /// Logs the off.
        /// </summary>
        /// <returns>The off.</returns>
        Promise<CyrodorVoid, Error> LogOff();

        /// <summary>
        /// Requests to log on with an Apple account.
        /// </summary>
        /// <param name="accessToken">Access token.</param>
        /// <returns>The session.</returns>
        Promise<Session, Error> LogOnApple(string accessToken);

        /// <summary>
        /// Requests to log on with a Facebook account.
        /// </summary>
        /// <param name="accessToken">Access token.</param>
        /// <returns>The session.</returns>
        Promise<Session, Error> LogOnFacebook(string accessToken);

        /// <summary>
        /// Logs on a guest mode user.
        /// </summary>
        /// <param name="guestID">Guest id.</param>
        /// <returns>The log on guest mode.</returns>
        Promise<Session, Error> LogOnGuestMode(string guestID);

        /// <summary>
        /// Log on the user by User Name and Password.
        /// </summary>
        /// <param name="userName">User name.</param>
        /// <param name="password">Password.</param>
        /// <returns>The session or an error.</returns>
        Promise<Session, Error> LogOnUser(string userName, string password);

        /// <summary>
        /// Logins a user by device.
        /// </summary>
        /// <returns>The session or an error.</returns>
        Promise<Session, Error> LogOnUserDevice();

        /// <summary>
        /// Requests to log on with token and token key on record.
        /// </summary>
        /// <param name="isNewSession">If set to <c>true</c> is new session.</param>
        /// <returns>The session.</returns>
        Promise<Session, Error> RefreshSession(bool isNewSession);

        /// <summary>
        /// Requests to send Marketing preferences (i.e. the user selected the preferred mailing lists to which they wish to subscribe).
        /// </summary>
        /// <returns>The marketing preferences.</returns>
        /// <param name="infos">The mailing lists info.</param>
        Promise<Session, Error> SendMarketingPreferences(IEnumerable<MailingListInfo> infos);

        /// <summary>
        /// Validates a Google Android receipt.
        /// </summary>
        /// <param name="purchaseData">Purchase data is a JSON string containing purchase information (orderID, packageName, productID, purchaseTime, purchaseState, developerPayload, purchaseToken)</param>
        /// <param name="purchaseSignature">Purchase signature</param>
        /// <returns>The validate android receipt.</returns>
        Promise<Session, Error> ValidateAndroidReceipt(string purchaseData, string purchaseSignature);

        /// <summary>
        /// Validates an iOS receipt
        /// </summary>
        /// <returns>The validate receipt.</returns>
        /// <param name="purchaseData">Purchase data.</param>
        Promise<Session, Error> ValidateiOSReceipt(string purchaseData);

        /// <summary>
        /// Occurs when on session refreshed.
        /// </summary>
        event Action<Session> OnSessionRefreshed;

        /// <summary>
        /// Occurs when on session log off.
        /// </summary>
        event Action OnSessionLogOff;
    }
}
