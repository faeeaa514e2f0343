/*
 * Runs the agreement-approval step of a login flow. The navigate command shows loading and posts a
 * request to the account manager on the UI thread. On success the flow finishes; on error loading
 * ends and an alert shows. Two flags carry state between the callbacks and later calls: after a
 * success the command finishes the flow without asking again, and PauseTransitionComplete ends the
 * loading status only after a success. The other commands open documents through the command
 * manager, each gated by the base TryToExecuteCommand.
 */
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Model.Login
{
    public class EulaAgreementModel : FlowModel
    {
        #region Private fields

        private readonly IAccountManager accountManager;
        private readonly IAlertMessage alertMessage;
        private readonly ICommandManager commandManager;
        /// <summary>
        /// Set only on success, so after an error the next command sends the approval request
        /// again.
        /// </summary>
        private bool promiseAlreadySent;
        /// <summary>
        /// A one-shot flag that PauseTransitionComplete consumes and resets.
        /// </summary>
        private bool promiseSuccess;

        #endregion //Private fields

        #region Constructors

        public EulaAgreementModel(IAccountManager accountManager, IAlertMessage alertMessage, ICommandManager commandManager, IUIThreadQueue uiThread) : base(uiThread)
        {
            this.accountManager = InstanceHolder.Hold(accountManager);
            this.alertMessage = InstanceHolder.Hold(alertMessage);
            this.commandManager = InstanceHolder.Hold(commandManager);
        }

        #endregion //Constructors

        #region Public methods

        public void CommandNavigateToSpecialOffersAgreement()
        {
            if (TryToExecuteCommand())
            {
                if (!promiseAlreadySent)
                {
                    // Loading stays set until the error callback or a later
                    // PauseTransitionComplete clears it.
                    Status = LoadingStatus.Loading;
                    UIThread.Post(() =>
                    {
                        var promise = accountManager.ApproveAgreements();
                        promise.OnThen += OnPromiseSuccess;
                        promise.OnOtherwise += OnPromiseError;
                    });
                }
                else
                {
                    FinishFlow();
                }
            }
        }

        public void GoToEULA()
        {
            if (TryToExecuteCommand())
            {
                commandManager.NavigateToEULA();
            }
        }

        public void GoToPrivacyPolicy()
        {
            if (TryToExecuteCommand())
            {
                commandManager.NavigateToPrivacy();
            }
        }

        public override void PauseTransitionComplete()
        {
            // After an error, Status is already Done, so there is nothing to clear here.
            if (promiseSuccess)
            {
                Status = LoadingStatus.Done;
                promiseSuccess = false;
            }
        }

        #endregion //Public methods

        #region Private methods

        private void OnPromiseError(Error error)
        {
            Status = LoadingStatus.Done;
            alertMessage.Display(error);
        }

        private void OnPromiseSuccess(CyrodorVoid svoid)
        {
            promiseAlreadySent = true;
            promiseSuccess = true;
            FinishFlow();
        }

        #endregion //Private methods
    }
}
