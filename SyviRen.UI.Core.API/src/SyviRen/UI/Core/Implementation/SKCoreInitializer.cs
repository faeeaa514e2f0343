/*
 * Initializes the app by downloading the application config and setting up a user session at the
 * same time, then folds the two results into one. Session setup is shared: `initLock` guards
 * `currentInitSource`, so calls made while a setup is pending get the same task instead of
 * starting a second logon. A valid session is refreshed. Otherwise a guest logon is attempted. The
 * account manager's promise callbacks complete the shared source through `OnCompleted`, which
 * clears it, and `Reset` ends a pending setup as Canceled.
 */
using Galaxie.Api;
using Communication.Galaxie;
using System;
using System.Threading.Tasks;
using System.Net;
using MobileAPI.Client;
using System.Linq;
using SyviRen.Core.Setup;
using Cyrodor.UI.Core.API.Service;
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using Communication.AppServer;
using Cyrodor.UI.Core.API.Utils;
using Newtonsoft.Json;
using MobileAPI.Api;
using Cyrodor.UI.Core.API.Logging;
using MobileAPI.Model;

namespace SyviRen.UI.Core.Implementation
{
    class SKCoreInitializer : ISKCoreInitializer
    {
        /// <summary>
        /// Each injected dependency is passed through `Hold`, and this holder is disposed by
        /// `Dispose(true)` after `Reset`.
        /// </summary>
        readonly InstanceHolder instanceHolder = new InstanceHolder();

        readonly AppConfig appConfig;
        readonly IProductionBuild productionBuild;
        readonly IAccountManager accountManager;
        readonly IRemoteQuery remoteQuery;
        readonly IAccount account;
        readonly IAppServerFactory appServerFactory;
        readonly IUserPreference userPreference;
        readonly IGetSession getSession;
        readonly IGuestID guestID;

        readonly object initLock = new object();
        /// <summary>
        /// Non-null only while a session setup is pending; read and written only under `initLock`.
        /// </summary>
        TaskCompletionSource<InitSessionResult> currentInitSource;

        public SKCoreInitializer(AppConfig appConfig, IAccount account, IProductionBuild productionBuild, IAccountManager accountManager, IAppServerFactory appServerFactory, IUserPreference userPreference, IGetSession getSession, IGuestID guestID, IRemoteQuery remoteQuery)
        {
            this.appConfig = instanceHolder.Hold(appConfig);
            this.productionBuild = instanceHolder.Hold(productionBuild);
            this.accountManager = instanceHolder.Hold(accountManager);
            this.account = instanceHolder.Hold(account);
            this.appServerFactory = instanceHolder.Hold(appServerFactory);
            this.userPreference = instanceHolder.Hold(userPreference);
            this.getSession = instanceHolder.Hold(getSession);
            this.guestID = instanceHolder.Hold(guestID);
            this.remoteQuery = instanceHolder.Hold(remoteQuery);
        }

        public async Task<InitSessionResult> Initialize()
        {
            // Both operations run concurrently, and `WhenAll` returns their results in argument
            // order: config first, session second.
            var results = await Task.WhenAll(DownloadApplicationConfig(), InitSession());

            // The first non-success result wins, so a config failure is reported ahead of a
            // session failure. For example, config Error plus session TooManySession returns the
            // config Error.
            foreach (var result in results)
            {
                if (result.Result != InitSessionResult.ResultType.Success)
                {
                    return result;
                }
            }
            // Reached only when both succeeded; the config result is Success with a null error.
            return results.First();
        }

        public void Reset()
        {
            lock (initLock)
            {
                // `TrySetResult` does not throw if the task already completed, and awaiting
                // callers receive Canceled. Clearing the field lets the next `InitSession` start a
                // fresh setup.
                this.currentInitSource?.TrySetResult(new InitSessionResult(InitSessionResult.ResultType.Canceled, null));
                this.currentInitSource = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Reset();
                instanceHolder.Dispose();
            }
        }

        Task<InitSessionResult> InitSession()
        {
            TaskCompletionSource<InitSessionResult> tcs;

            lock (initLock)
            {
                // A pending setup is joined rather than duplicated, so concurrent callers share
                // one logon.
                if (this.currentInitSource != null)
                {
                    return this.currentInitSource.Task;
                }

                tcs = new TaskCompletionSource<InitSessionResult>();
                this.currentInitSource = tcs;
            }
            
            // The lock covers only publishing the new source; the session check and the account
            // calls run after it is released.
            if (getSession.IsSessionValid)
            {
                DoRefresh(tcs);
            }
            else
            {
                DoCreateGuestAccountIfPossible(tcs);
            }

            return tcs.Task;
        }

        void AnalyzeSession(TaskCompletionSource<InitSessionResult> tcs)
        {
            // Every successful session path ends here and reports Success with a null error.
            OnCompleted(new InitSessionResult(InitSessionResult.ResultType.Success, null), tcs);
        }

        void DoCreateGuestAccountIfPossible(TaskCompletionSource<InitSessionResult> tcs)
        {
            // On success this completes with Success; on failure it completes with Error carrying
            // the promise's error.
            var promise = accountManager.GuestModeLogOn(guestID.GetId());

            promise.OnThen += (_) => { AnalyzeSession(tcs); };
            promise.OnOtherwise += (error) => OnFailure(error, tcs);
        }

        async Task<InitSessionResult> DownloadApplicationConfig()
        {
            try
            {
                // An already loaded config is not fetched again, and the result is still Success.
                if (!appConfig.ConfigLoaded)
                {
                    var api = appServerFactory.GetApi<IApplicationConfigApi, ApplicationConfigApi>();
                    
                    var config = await api.ApiApplicationConfigGetAsync(null);
                    // Outside production builds, JSON stored under the `adConfigOverride`
                    // preference is merged into `config.AdsConfig`. `PopulateObject` overwrites
                    // only the properties present in that JSON.
                    if (!productionBuild.IsProductionBuild)
                    {
                        try
                        {
                            string overrideData = userPreference.GetString("adConfigOverride");
                            if (overrideData != null)
                            {
                                JsonConvert.PopulateObject(overrideData, config.AdsConfig);
                            }
                        }
                        catch (Exception e)
                        {
                            // A bad override is logged and ignored, so the downloaded config is
                            // still applied.
                            Logs.Error("Applying UpgradeConfig override failed: " + e.Message, "sk_ui");
                        }
                    }
                    appConfig.SetApplicationConfig(config);
                }

                return new InitSessionResult(InitSessionResult.ResultType.Success, null);
            }
            catch (WebException e)
            {
                var error = ErrorHelper.FromWebException(e, "ApplicationConfigApi");
                return new InitSessionResult(InitSessionResult.ResultType.Error, error);
            }
            catch (ApiException e)
            {
                var error = ErrorHelper.FromApiException(e, "ApplicationConfigApi");
                return new InitSessionResult(InitSessionResult.ResultType.Error, error);
            }
            catch (Exception e)
            {
                var error = ErrorHelper.FromException(e, "ApplicationConfigApi");
                return new InitSessionResult(InitSessionResult.ResultType.Error, error);
            }
        }

        void DoRefresh(TaskCompletionSource<InitSessionResult> tcs)
        {
            var promise = accountManager.RefreshSession();

            promise.OnThen += (_) => { AnalyzeSession(tcs); };
            promise.OnOtherwise += (error) =>
            {
                // Maps refresh errors to outcomes: InvalidPassword counts as success, an
                // authentication or logon failure falls back to a guest logon, TooManyLogins
                // becomes TooManySession, and anything else is Error.
                var result = InitSessionResult.ResultType.Error;
                switch (error.ErrorType)
                {
                    case ErrorType.InvalidPassword:
                        {
                            AnalyzeSession(tcs);
                            break;
                        }
                    case ErrorType.AuthenticationFailed:
                    case ErrorType.InvalidLogIn:
                        {
                            DoCreateGuestAccountIfPossible(tcs);
                            // Uses `return` instead of `break` so the guest logon completes `tcs`
                            // on its own, and it is not completed here with Error.
                            return;
                        }
                    case ErrorType.TooManyLogins:
                        {
                            result = InitSessionResult.ResultType.TooManySession;
                            break;
                        }
                    default:
                        {
                            result = InitSessionResult.ResultType.Error;
                            break;
                        }
                }
                OnCompleted(new InitSessionResult(result, error), tcs);
            };
        }

        /// <summary>
        /// The shared source is cleared before the result is set. Because of this order, a
        /// continuation that calls `InitSession` right away starts a new setup instead of receiving
        /// the finished task.
        /// </summary>
        void OnCompleted(InitSessionResult result, TaskCompletionSource<InitSessionResult> tcs)
        {
            lock (initLock)
            { 
                this.currentInitSource = null;
            }

            tcs.TrySetResult(result);
        }

        void OnFailure(Error error, TaskCompletionSource<InitSessionResult> tcs)
        {
            OnCompleted(new InitSessionResult(InitSessionResult.ResultType.Error, error), tcs);
        }
    }
}
