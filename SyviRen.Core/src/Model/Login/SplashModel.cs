/*
 * Drives the splash screen. CommandConnect starts session initialization, and after login the
 * model runs the startup flow and then moves to the tab menu. Status and HasReconnectButton form
 * the visible state: Loading while the session is being set up, then Done with the reconnect
 * button shown after a failure. Init errors and onboarding failures end in an alert dialog with
 * the reconnect button shown again.
 */
using System;
using Communication.ErrorLogger;
using Communication.ErrorLogger.ErrorLogs;
using Communication.Exceptions;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Errors;
using SyviRen.Core.Navigation;
using SyviRen.Core.Navigation.Flow;
using SyviRen.Core.Setup;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Core.Model.Login
{
    public class SplashModel : LoadModel
    {
        readonly IProductionBuild productionBuild;

        readonly ICommandManager commandManager;
        readonly IAlertMessage alertMessage;
        readonly IFlowNavigator flowNavigator;
        readonly IPhoenixLogger phoenixLogger;
        readonly ISKCoreInitializer skCoreInitializer;

        /// <summary>
        /// This is set once the session is established and is never reset, so a retry after a
        /// failed or cancelled onboarding skips the session step.
        /// </summary>
        bool hasReconnectButton;
        bool loginDone;

        public SplashModel(
            IUIThreadQueue uiThread,
            IAlertMessage alertMessage,
            IProductionBuild productionBuild,
            ICommandManager commandManager,
            IFlowNavigator flowNavigator,
            IPhoenixLogger phoenixLogger,
            ISKCoreInitializer skCoreInitializer) : base(uiThread)
        {
            this.alertMessage = InstanceHolder.Hold(alertMessage);
            this.productionBuild = InstanceHolder.Hold(productionBuild);
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.flowNavigator = InstanceHolder.Hold(flowNavigator);
            this.phoenixLogger = InstanceHolder.Hold(phoenixLogger);
            this.skCoreInitializer = InstanceHolder.Hold(skCoreInitializer);
        }

        public virtual bool HasReconnectButton
        {
            get => hasReconnectButton;
            internal set
            {
                if (value == hasReconnectButton)
                {
                    return;
                }

                hasReconnectButton = value;
                NotifyPropertyChanged(nameof(HasReconnectButton));
            }
        }

        public virtual void CommandConnect()
        {
            // Repeated taps are ignored while initialization is in progress.
            if (Status == LoadingStatus.Loading)
            {
                return;
            }

            if (!loginDone)
            {
                Status = LoadingStatus.Loading;
                HasReconnectButton = false;
                InitSession();
            }
            else
            {
                // After login only onboarding is retried, and Status is not set to Loading on this
                // path.
                OnLoginDone();
            }
        }

        public void CommandEmailSupport() => commandManager.EmailSupport();

        public void NavigateToDevSettings()
        {
            // Developer settings are reachable only in non-production builds.
            if (!productionBuild.IsProductionBuild)
            {
                commandManager.NavigateToDevSettings();
            }
        }

        async void InitSession()
        {
            var sessionResult = await skCoreInitializer.Initialize();
            // The model may have been disposed during the await, so it stops here before touching
            // any state or UI.
            if (IsDisposed)
            {
                return;
            }

            switch (sessionResult.Result)
            {
                case InitSessionResult.ResultType.Success:
                    OnLoginDone();
                    break;
                case InitSessionResult.ResultType.Canceled:
                    // A cancelled initialization is retried at once by calling this method again,
                    // with no delay or limit.
                    InitSession();
                    break;
                default:
                    OnInitError(sessionResult);
                    break;
            }
        }

        void OnInitError(InitSessionResult sessionResult)
        {
            switch (sessionResult.Result)
            {
                // Too many sessions is treated as a successful login, not as an error.
                case InitSessionResult.ResultType.TooManySession:
                    OnLoginDone();
                    return;
            }

            EnableReconnectButtons();
            ShowErrorDialog(sessionResult.Error);
        }

        void ShowErrorDialog(Error error)
        {
            // Parser errors keep their type, and every other error is shown as a splash-screen
            // error. For example, a GenericError becomes SplashScreen before it is displayed and
            // logged.
            if (error.ErrorType != ErrorType.ParserError)
            {
                error.ErrorType = ErrorType.SplashScreen;
            }

            alertMessage.Display(error);
            phoenixLogger.Log(new LogInitErrorInfo(error.LogErrorInfo));
        }

        void EnableReconnectButtons()
        {
            // Resetting the initializer lets the next CommandConnect run a fresh Initialize, and
            // Done lets CommandConnect pass its Loading check again.
            skCoreInitializer.Reset();
            Status = LoadingStatus.Done;
            HasReconnectButton = true;
        }

        void OnLoginDone()
        {
            loginDone = true;
            HasReconnectButton = false;

            StartOnBoarding();
        }

        /// <summary>
        /// Failures while creating, starting or awaiting the flow are caught and turned into an
        /// error dialog.
        /// </summary>
        async void StartOnBoarding()
        {
            try
            {
                var flow = flowNavigator.FlowFactory.CreateFlow<StartupFlow>();
                var startFlowTask = flowNavigator.StartFlow(flow);

                // Completed leads to the tab menu, Cancelled returns to the root and shows the
                // reconnect button, and any other result does nothing.
                var flowResult = await startFlowTask;
                if (flowResult == FlowResult.Completed)
                {
                    commandManager.NavigateToTabMenu();
                }
                else if (flowResult == FlowResult.Cancelled)
                {
                    commandManager.GoBackToRoot();
                    EnableReconnectButtons();
                }
            }
            catch (GalaxieRequestException galaxieException)
            {
                // A request failure keeps the server's error, while other exceptions become a
                // generic error whose message includes the exception text.
                OnFlowFail(galaxieException.Error);
            }
            catch (Exception e)
            {
                var error = new Error
                {
                    ErrorType = ErrorType.GenericError,
                    Message = $"Onboarding flow failure: {e.Message}"
                };
                OnFlowFail(error);
            }
        }

        void OnFlowFail(Error error)
        {
            // Unlike init errors, flow failures are displayed without being logged and without
            // changing their error type.
            commandManager.GoBackToRoot();
            EnableReconnectButtons();
            alertMessage.Display(error);
        }
    }
}
