/*
 * Builds the address of the registration page from the account email, the session token, server
 * settings and the app's API base address, and reacts to addresses that page navigates to. MakeUrl
 * chooses an environment name by matching a prefix of the API base address and passes
 * DONE_FROM_LOGIN as both the skip path and the success path. OnRegistrationCompleted later
 * watches for that same path to end the flow and refresh the session, or hands store addresses to
 * the command manager. ShowLoader and HideLoader only switch the loading status.
 */
using System;
using Communication.Galaxie.Request.Parameters;
using Cyrodor.UI.Core.API.Threading;
using SyviRen.Core.API;
using SyviRen.UI.Core.Implementation.Model;

namespace SyviRen.UI.Core.API.Model
{
    public class ProductRegistrationModel : FlowModel
    {
        /// <summary>
        /// Sent by MakeUrl as both skip_path and success_path, so skipping and finishing lead to
        /// the same address; OnRegistrationCompleted treats any address ending with it as
        /// completion.
        /// </summary>
        const string DONE_FROM_LOGIN = "/done_login";

        /// <summary>
        /// Prefixes matched against ApiBaseUrl in GetEnvironment; the chosen value is put into the
        /// host name built by MakeUrl.
        /// </summary>
        const string ENV_DEV = "dev";
        const string ENV_PROD = "prod";
        const string ENV_STAGE = "stage";
        const string ENV_TEST = "test";

        const string SELLEZO_EXTERNAL_PATH = "https://www.partner-store.example/";

        private readonly IServerConfig serverConfig;
        private readonly ICommandManager commandManager;
        private readonly IAccount account;
        private readonly AppSettings appSettings;
        private readonly IAccountManager accountManager;

        public ProductRegistrationModel(IUIThreadQueue uiThread
                , ICommandManager commandManager
                , IAccount account
                , AppSettings appSettings
                , IServerConfig serverConfig
                , IAccountManager accountManager)
                : base(uiThread)
        {
            this.serverConfig = InstanceHolder.Hold(serverConfig);
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.account = InstanceHolder.Hold(account);
            this.appSettings = InstanceHolder.Hold(appSettings);
            this.accountManager = InstanceHolder.Hold(accountManager);
        }

        public void HideLoader()
        {
            Status = LoadingStatus.Done;
        }

        public string MakeUrl()
        {
            string environment = GetEnvironment();
            string email = account.Email;
            string session = accountManager.GetSessionToken();
            string skip = DONE_FROM_LOGIN;
            string language = serverConfig.Language;
            string platform = serverConfig.Platform.ToString().ToUpper();

            // Email and session are escaped with Uri.EscapeDataString, so an email such as "a+b@x"
            // is sent as "a%2Bb%40x".
            string url = $"https://karaoke-registration-fe-{environment}.registration.example/?email={Uri.EscapeDataString(email)}" +
                $"&gx_session={Uri.EscapeDataString(session)}" +
                $"&skip_path={skip}" +
                $"&success_path={skip}" +
                $"&langcode={language}" +
                $"&platform={platform}";

            return url;
        }
        
        /// <summary>
        /// Returns true when this model acted on the address and false when the address is left to
        /// the caller.
        /// </summary>
        public bool OnRegistrationCompleted(string url)
        {
            // The match is ordinal and anchored at the end, so an address with text after the
            // path, such as "/done_login?x=1", does not count as completion.
            if (url.EndsWith(DONE_FROM_LOGIN, StringComparison.Ordinal))
            {
                // Completion first ends this flow, then asks the account manager to refresh the
                // session.
                FinishFlow();
                accountManager.RefreshSession();
                return true;

            } else if (url.StartsWith(SELLEZO_EXTERNAL_PATH)) 
            {   
                // Store addresses are handed to the command manager to open rather than being
                // treated as part of registration.
                commandManager.GoToUrl(url);
                return true;
            } 

            return false;
        }

        public void ShowLoader()
        {
            Status = LoadingStatus.Loading;
        }

        /// <summary>
        /// Prefixes are tested in the order dev, test, stage, and anything else falls back to prod.
        /// For example, a base address "stage-api" yields "stage", while one starting with "https"
        /// matches none and yields "prod".
        /// </summary>
        private string GetEnvironment()
        {
            string baseUrl = appSettings.ApiBaseUrl;

            if ( baseUrl.StartsWith(ENV_DEV, StringComparison.Ordinal) ) 
            {
                return ENV_DEV;
            }

            if ( baseUrl.StartsWith(ENV_TEST, StringComparison.Ordinal) ) 
            {
                return ENV_TEST;
            }
            
            if ( baseUrl.StartsWith(ENV_STAGE, StringComparison.Ordinal) ) 
            {
                return ENV_STAGE;
            }

            return ENV_PROD;
        }
    }
}
