/*
 * Brings up the core stack by downloading the application config and establishing a user session
 * at the same time, then reducing the two outcomes to one InitSessionResult. The session path
 * refreshes a valid session or falls back to a guest logon, and promise callbacks complete a
 * TaskCompletionSource. currentInitSource, guarded by initLock, is shared by InitSession, Reset
 * and OnCompleted, so overlapping calls share one attempt and Reset can cancel it.
 */
using Communication.AppServer;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using MobileAPI.Api;
using MobileAPI.Client;
using MobileAPI.Model;
using Newtonsoft.Json;
using SyviRen.Core.Accounts;
using SyviRen.Core.UserPreferences;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Service;
using System;
using System.Linq;
using System.Threading.Tasks;
using static SyviRen.Core.Setup.InitSessionResult;

namespace SyviRen.Core.Setup
{
    internal class SKCoreInitializer : ISKCoreInitializer
    {
        /// <summary>
        /// Each injected dependency is registered here, and Dispose disposes this holder after
        /// cancelling any pending attempt.
        /// </summary>
        private readonly InstanceHolder instanceHolder = new InstanceHolder();
        private readonly object initLock = new object();
        private readonly AppConfig appConfig;
        private readonly IProductionBuild productionBuild;
        private readonly IAccountManager accountManager;
        private readonly IAccount account;
        private readonly IAppServerFactory appServerFactory;
        private readonly IUserPreference userPreference;
        private readonly IGetSession getSession;
        private readonly IGuestID guestID;
        private readonly IRemoteQuery remoteQuery;
        /// <summary>
        /// Non-null only while a session attempt is pending; every read and write happens under
        /// initLock.
        /// </summary>
        private TaskCompletionSource<InitSessionResult> currentInitSource = null;

        public SKCoreInitializer(AppConfig appConfig,
            IAccount account,
            IProductionBuild productionBuild,
            IAccountManager accountManager,
            IAppServerFactory appServerFactory,
            IUserPreference userPreference,
            IGetSession getSession,
            IGuestID guestID,
            IRemoteQuery remoteQuery)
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
            // Both steps run concurrently and WhenAll waits for both, so a config failure is
            // reported only once the session step has also finished.
            InitSessionResult[] results = await Task.WhenAll(new[]
            {
                DownloadApplicationConfig(),
                InitSession()
            });

            // Results are checked in array order, config first: a config Error together with a
            // TooManySession session result returns the config Error.
            foreach (InitSessionResult result in results)
            {
                // If the session is valid and the application config has been successfully downloaded we do not return it.
                // Otherwise, we return the status of the most important step of the stack creation
                if (result.Result != ResultType.Success)
                {
                    return result;
                }
            }

            // Reached only when both succeeded, so this is the config step's Success result.
            return results.First();
        }

        public void Reset()
        {
            // Completing with Canceled wakes any awaiter, and clearing the field lets the next
            // InitSession start fresh; a callback arriving later finds the source already done, so
            // TrySetResult leaves Canceled in place.
            lock (initLock)
            {
                currentInitSource?.TrySetResult(new InitSessionResult(ResultType.Canceled));
                currentInitSource = null;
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

        private Task<InitSessionResult> InitSession()
        {
            TaskCompletionSource<InitSessionResult> tcs;
            lock (initLock)
            {
                // A call made while an attempt is pending gets the same task instead of starting a
                // second refresh or guest logon.
                if (currentInitSource != null)
                {
                    return currentInitSource.Task;
                }

                tcs = new TaskCompletionSource<InitSessionResult>();
                currentInitSource = tcs;
            }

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

        private void AnalyzeSession(TaskCompletionSource<InitSessionResult> tcs)
        {
            // Always completes with Success; it is reached after a successful refresh or guest
            // logon, or on InvalidCredentials.
            OnCompleted(new InitSessionResult(ResultType.Success), tcs);
        }

        private void DoCreateGuestAccountIfPossible(TaskCompletionSource<InitSessionResult> tcs)
        {
            Promise<CyrodorVoid, Error> promise = accountManager.GuestModeLogOn(guestID.GetId());
            promise.OnThen += _ => AnalyzeSession(tcs);
            promise.OnOtherwise += error => OnFailure(error, tcs);
        }

        private async Task<InitSessionResult> DownloadApplicationConfig()
        {
            try
            {
                // A config that is already loaded skips the download and counts as Success.
                if (!appConfig.ConfigLoaded)
                {
                    ApplicationConfig config = await appServerFactory.GetApi<IApplicationConfigApi, ApplicationConfigApi>()
                        .ApiApplicationConfigGetAsync();

                    // Only non-production builds apply the stored override; PopulateObject
                    // overwrites just the members present in the JSON on config.AdsConfig and
                    // keeps the rest from the server.
                    if (!productionBuild.IsProductionBuild)
                    {
                        try
                        {
                            string overrideData = userPreference.GetString(UserPreferenceKeys.ADS_CONFIG_OVERRIDE);
                            if (overrideData != null)
                            {
                                JsonConvert.PopulateObject(overrideData, config.AdsConfig);
                            }
                        }
                        catch (Exception e)
                        {
                            // A bad override is logged and ignored, so the downloaded config is
                            // still stored.
                            Logs.Error($"Applying UpgradeConfig override failed: {e.Message}", "sk_ui");
                        }
                    }

                    appConfig.SetApplicationConfig(config);
                }

                return new InitSessionResult(ResultType.Success);
            }
            catch (ApiException e)
            {
                // Download failures come back as an Error result instead of an exception, so this
                // step never faults the WhenAll in Initialize; ApiException takes its own
                // ErrorHelper conversion ahead of the general catch.
                Error error = ErrorHelper.FromApiException(e, nameof(ApplicationConfigApi));
                return new InitSessionResult(ResultType.Error, error);
            }
            catch (Exception e)
            {
                Error error = ErrorHelper.FromException(e, nameof(ApplicationConfigApi));
                return new InitSessionResult(ResultType.Error, error);
            }
        }

        private void DoRefresh(TaskCompletionSource<InitSessionResult> tcs)
        {
            Promise<CyrodorVoid, Error> promise = accountManager.RefreshSession();
            promise.OnThen += _ => AnalyzeSession(tcs);
            promise.OnOtherwise += error =>
            {
                ResultType result = ResultType.Error;
                // NoValidSession and UnsupportedLogOnMode retry as a guest logon and return
                // without completing here, TooManyOpenSessions becomes TooManySession, and any
                // other type becomes Error.
                switch (error.ErrorType)
                {
                    case ErrorType.InvalidCredentials:
                        // AnalyzeSession completes with Success first, so the OnCompleted after
                        // the switch finds the source done and TrySetResult drops its Error
                        // result.
                        AnalyzeSession(tcs);
                        break;
                    case ErrorType.NoValidSession:
                    case ErrorType.UnsupportedLogOnMode:
                        DoCreateGuestAccountIfPossible(tcs);
                        return;
                    case ErrorType.TooManyOpenSessions:
                        result = ResultType.TooManySession;
                        break;
                    default:
                        result = ResultType.Error;
                        break;
                }

                OnCompleted(new InitSessionResult(result, error), tcs);
            };
        }

        private void OnCompleted(InitSessionResult result, TaskCompletionSource<InitSessionResult> tcs)
        {
            lock (initLock)
            {
                // The field is cleared before completion, so a continuation that calls InitSession
                // again starts a new attempt instead of getting this finished task.
                currentInitSource = null;
            }

            // TrySetResult ignores a second completion, such as one arriving after Reset has
            // already set Canceled.
            tcs.TrySetResult(result);
        }

        private void OnFailure(Error error, TaskCompletionSource<InitSessionResult> tcs)
        {
            OnCompleted(new InitSessionResult(ResultType.Error, error), tcs);
        }
    }
}
