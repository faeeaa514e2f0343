using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using SyviRen.Core.Errors;
using SyviRen.Core.Navigation;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Model.Login
{
    /// <summary>
    /// The Model class used to accept the End User License Agreement.
    /// </summary>
    public class EulaAgreementModel : FlowModel
    {
        private readonly IAccountManager accountManager;

        private readonly IAlertMessage alertMessage;

        private readonly ICommandManager commandManager;

        /// <summary>
        /// Once the agreements are approved, later taps skip the server and only finish the flow
        /// again, for example after the user comes back to this screen.
        /// </summary>
        private bool promiseAlreadySent;

        private bool promiseSuccess;

        /// <summary>
        /// Initializes a new instance of the <see cref="EulaAgreementModel"/> class.
        /// </summary>
        /// <param name="accountManager">The service for handling user accounts.</param>
        /// <param name="alertMessage">The utility for showing alerts to the user.</param>
        /// <param name="commandManager">The command manager service</param>
        /// <param name="uiThread">The threading message queue.</param>
        public EulaAgreementModel(IAccountManager accountManager, IAlertMessage alertMessage, ICommandManager commandManager, IUIThreadQueue uiThread)
            : base(uiThread)
        {
            this.accountManager = InstanceHolder.Hold(accountManager);
            this.alertMessage = InstanceHolder.Hold(alertMessage);
            this.commandManager = InstanceHolder.Hold(commandManager);
        }

        /// <summary>
        /// The command to navigate to the communication agreement screen.
        /// </summary>
        public void CommandNavigateToSpecialOffersAgreement()
        {
            if (this.TryToExecuteCommand())
            {
                // Approval is sent at most once per successful outcome; after a failure the flag
                // stays false, so a retry sends it again.
                if (!this.promiseAlreadySent)
                {
                    this.Status = LoadingStatus.Loading;
                    this.UIThread.Post(() =>
                    {
                        var sendResult = this.accountManager.ApproveAgreements();
                        sendResult.OnThen += this.OnPromiseSuccess;
                        sendResult.OnOtherwise += this.OnPromiseError;
                    });
                }
                else
                {
                    this.FinishFlow();
                }
            }
        }

        /// <summary>
        /// The command to go to the EULA screen
        /// </summary>
        public void GoToEULA()
        {
            if (this.TryToExecuteCommand())
            {
                this.commandManager.NavigateToEULA();
            }
        }

        /// <summary>
        /// The command to go to the Privacy Policy screen
        /// </summary>
        public void GoToPrivacyPolicy()
        {
            if (this.TryToExecuteCommand())
            {
                this.commandManager.NavigateToPrivacy();
            }
        }

        /// <summary>
        /// Notifies the model that the previous page has completely transitioned out.
        /// </summary>
        public override void PauseTransitionComplete()
        {
            // Leaves the spinner on until the next page has fully replaced this one.
            if (this.promiseSuccess)
            {
                this.Status = LoadingStatus.Done;
                this.promiseSuccess = false;
            }
        }

        private void OnPromiseError(Error error)
        {
            this.Status = LoadingStatus.Done;
            this.alertMessage.Display(error);
        }

        private void OnPromiseSuccess(CyrodorVoid svoid)
        {
            // Set before FinishFlow so a return to this screen does not approve again.
            this.promiseAlreadySent = true;
            this.promiseSuccess = true;
            this.FinishFlow();
        }
    }
}
