/*
 * Lets a user without an account either back out of product registration or continue to it.
 * Continuing marks registration as requested, records that a choice was made and opens account
 * creation.
 */
using SyviRen.Core.API;
using SyviRen.Core.API.Parameters;
using SyviRen.Communication.API;
using Cyrodor.UI.Core.API.Threading;
using SyviRen.UI.Core.Implementation.Model;

namespace SyviRen.UI.Core.API.Model.Login
{
    public class ProductRegistrationNoAccountModel : LoginModel
    {
        /// <summary>
        /// Set only by ContinueToProductRegistration.
        /// </summary>
        public bool SelectionDone { get; private set; }

        public ProductRegistrationNoAccountModel(IUIThreadQueue uiThread, IRequestDefaultValues defaultValues, ISongQueue songQueue, IAlertMessage alertMessage, ICommandManager commandManager, IRemoteQuery remoteQuery, ILogEvents logEvents, IAccount account, AppSettings appSettings, IAccountManager accountManager, IGuestID guestID, IFeatureService featureService, IUserPreference userPreference) : base(uiThread, defaultValues, songQueue, alertMessage, commandManager, remoteQuery, logEvents, account, appSettings, accountManager, guestID, featureService, userPreference)
        {
        }

        public void CancelRegistration()
        {
            CommandManager.NavigateBack();
        }

        public void ContinueToProductRegistration()
        {
            // Both flags are set before navigation, so they already hold when the create-account
            // navigation runs.
            IsRegistrationRequested = true;
            SelectionDone = true;
            CommandManager.NavigateToCreateAccount(false);
        }
    }
}
