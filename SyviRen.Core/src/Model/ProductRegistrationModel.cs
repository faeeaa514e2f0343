/*
 * Builds the address of a web registration page and reacts to the addresses that page later
 * navigates to. MakeUrl combines an environment name taken from the API base URL with the account
 * email, session token, language and platform. The page's skip and success paths both point at one
 * fixed marker path. When a navigated URL ends in that marker, OnRegistrationCompleted refreshes
 * the session and finishes the flow only once the refresh resolves. ShowLoader and HideLoader
 * switch the loading status around these steps.
 */
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Accounts;
using SyviRen.Core.Navigation;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Threading;
using System;


namespace SyviRen.Core.Model
{
    public class ProductRegistrationModel : FlowModel
    {
        /// <summary>
        /// Environment names double as prefixes matched against ApiBaseUrl and as the suffix added
        /// to the registration host name.
        /// </summary>
        const string ENV_DEV = "dev";
        const string ENV_STAGE = "stage";
        const string ENV_TEST = "test";
        const string ENV_PROD = "prod";

        /// <summary>
        /// Serves twice: as skip_path and success_path in MakeUrl, and as the suffix
        /// OnRegistrationCompleted looks for. Changing it in one place alone stays consistent
        /// because both read this constant.
        /// </summary>
        const string DONE_FROM_LOGIN = "/done_login";
        readonly IAccount account;
        readonly IAccountManager accountManager;
        readonly AppSettings appSettings;
        readonly ICommandManager commandManager;

        readonly IServerConfig serverConfig;

        public ProductRegistrationModel(
            IUIThreadQueue uiThread,
            ICommandManager commandManager,
            IAccount account,
            AppSettings appSettings,
            IServerConfig serverConfig,
            IAccountManager accountManager
        ) : base(uiThread)
        {
            this.serverConfig = InstanceHolder.Hold(serverConfig);
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.account = InstanceHolder.Hold(account);
            this.appSettings = InstanceHolder.Hold(appSettings);
            this.accountManager = InstanceHolder.Hold(accountManager);
        }

        const string SELLEZO_EXTERNAL_PATH = "https://www.tordarex.com/";
        /// <summary>
        /// Checks prefixes in the order dev, test, stage, using ordinal comparison. Anything else
        /// falls back to prod. For example, a base URL "test-api" gives "test", while one starting
        /// with "https" gives "prod".
        /// </summary>
        string GetEnvironment()
        {
            string baseurl = appSettings.ApiBaseUrl;

            if (baseurl.StartsWith(ENV_DEV, StringComparison.Ordinal))
            {
                return ENV_DEV;
            }

            if (baseurl.StartsWith(ENV_TEST, StringComparison.Ordinal))
            {
                return ENV_TEST;
            }

            if (baseurl.StartsWith(ENV_STAGE, StringComparison.Ordinal))
            {
                return ENV_STAGE;
            }

            return ENV_PROD;
        }
        public void HideLoader()
        {
            Status = LoadingStatus.Done;
        }

        /// <summary>
        /// The environment is derived on every call, so a change to ApiBaseUrl shows up in the next
        /// URL built.
        /// </summary>
        public string MakeUrl()
        {
            var environment = GetEnvironment();
            string email = account.Email;
            string token = accountManager.GetSessionToken();
            string intermediate_destination = DONE_FROM_LOGIN;
            const string url_base = "https://karaoke-registration-fe"; 
            var url_language = serverConfig.Language;
            // The platform enum name is upper-cased with the current culture's rules before it
            // goes into the query.
            var url_platform = serverConfig.Platform.ToString().ToUpper();
            
            // The email and token are escaped; other values are inserted as they are. With
            // environment "stage", the host becomes karaoke-registration-fe-stage.cyrodor.com.
            var finalUrl =
                $"{url_base}-{environment}.cyrodor.com/?" +
                $"email={Uri.EscapeDataString(email)}&gx_session={Uri.EscapeDataString(token)}&" +
                $"skip_path={intermediate_destination}&success_path={intermediate_destination}&"+
                $"langcode={url_language}&platform={url_platform}";

            return finalUrl;
        }

        /// <summary>
        /// Returns true when the URL was handled here and false for any other URL. For the marker
        /// path, FinishFlow is attached to the refresh promise's success callback, so the flow ends
        /// only after the session token has been refreshed.
        /// </summary>
        public bool OnRegistrationCompleted(string url)
        {
            if (url.EndsWith(DONE_FROM_LOGIN, StringComparison.Ordinal))
            {
                var promise = accountManager.RefreshSession();
                promise.OnThen += @void =>
                {
                    FinishFlow();
                };
                return true;
            }

            // Tordarex pages are handed to GoToUrl instead of loading inside the registration view.
            // This check is culture-sensitive, unlike the ordinal one above.
            if (url.StartsWith(SELLEZO_EXTERNAL_PATH))
            {
                commandManager.GoToUrl(url);
                return true;
            }

            return false;
        }

        public void ShowLoader()
        {
            Status = LoadingStatus.Loading;
        }
    }
}
