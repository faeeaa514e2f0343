using Communication.Galaxie;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Accounts;
using SyviRen.Core.Errors;
using SyviRen.Core.Logging;
using SyviRen.Core.Navigation;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using System.Collections.Generic;

namespace SyviRen.Core.Model.Login
{
    /// <summary>
    /// The Model class used to accept the Communication Agreement
    /// </summary>
    public class CommunicationAgreementModel : FlowModel
    {
        private readonly IAccountManager accountManager;

        private readonly IAlertMessage alertMessage;

        private readonly ICommandManager commandManager;

        private readonly ILogEvents logEvents;
        
        /// <summary>
        /// Set when the preferences have been sent, and cleared once the next page's transition
        /// ends and Status has been reset.
        /// </summary>
        private bool promiseSuccess;

        /// <summary>
        /// Kept so Dispose can cancel a send that is still in flight.
        /// </summary>
        private Promise<CyrodorVoid, Error> sendPromise;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationAgreementModel"/> class.
        /// </summary>
        /// <param name="accountManager">The service for handling user accounts.</param>
        /// <param name="alertMessage">The utility for showing alerts to the user.</param>
        /// <param name="commandManager">The command manager service</param>
        /// <param name="logEvents">The event logging service</param>
        /// <param name="uiThread">The threading message queue.</param>
        public CommunicationAgreementModel(IAccountManager accountManager, IAlertMessage alertMessage, ICommandManager commandManager, ILogEvents logEvents, IUIThreadQueue uiThread)
            : base(uiThread)
        {
            this.accountManager = InstanceHolder.Hold(accountManager);
            this.alertMessage = InstanceHolder.Hold(alertMessage);
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.logEvents = InstanceHolder.Hold(logEvents);
        }

        /// <summary>
        /// Gets a value indicating whether the marketing preferences have been sent.
        /// </summary>
        public bool AgreementDone
        {
            get;
            internal set;
        }

        /// <summary>
        /// The command to execute once checkbox pressed for SK
        /// </summary>
        /// <param name="karaokeNewsletterAgreement">True if the user has accepted the Karaoke Newsletter Agreement, false otherwise</param>
        /// <param name="karaokeOffersAgreement">True if the user has accepted the Karaoke Offers Agreements, false otherwise</param>
        public void CommandContinueSK(bool karaokeNewsletterAgreement, bool karaokeOffersAgreement)
        {
            // TryToExecuteCommand guards against a second tap starting a parallel send.
            if (this.TryToExecuteCommand())
            {
                this.Status = LoadingStatus.Loading;
                this.UIThread.Post(() =>
                {
                    var karaokeNewsletterInfo = new MailingListInfo { IsSubscribed = karaokeNewsletterAgreement, MailingList = MailingListType.KaraokeNewsletter };
                    var karaokeOffersInfo = new MailingListInfo { IsSubscribed = karaokeOffersAgreement, MailingList = MailingListType.KaraokeSpecialOffers };
                    // The SK screen has no third-party choice, so that field is logged as
                    // "NotApplicable" to keep the event's keys the same as on SELLEZO.
                    this.LogEvent(karaokeNewsletterAgreement.ToString(), karaokeOffersAgreement.ToString(), "NotApplicable");
                    // Only the two Karaoke lists are sent here; the business-partner list is left
                    // as it is on the server.
                    this.sendPromise = this.accountManager.SendMarketingPreferences(new[] { karaokeNewsletterInfo, karaokeOffersInfo });
                    this.sendPromise.OnThen += this.OnSuccess;
                    this.sendPromise.OnOtherwise += this.OnPromiseError;
                });
            }
        }

        /// <summary>
        /// The command to execute once checkbox pressed for SELLEZO
        /// </summary>
        /// <param name="karaokeNewsletterAgreement">True if the user has accepted the Karaoke Newsletter Agreement, false otherwise</param>
        /// <param name="karaokeOffersAgreement">True if the user has accepted the Karaoke Offers Agreement, false otherwise</param>
        /// <param name="cyrodorOffersAgreement">True if the user has accepted the Cyrodor Offers Agreement, false otherwise</param>
        public void CommandContinueSELLEZO(bool karaokeNewsletterAgreement, bool karaokeOffersAgreement, bool cyrodorOffersAgreement)
        {
            if(this.TryToExecuteCommand())
            {
                this.Status = LoadingStatus.Loading;
                this.UIThread.Post(() =>
                {
                    var karaokeNewsletterInfo = new MailingListInfo { IsSubscribed = karaokeNewsletterAgreement, MailingList = MailingListType.KaraokeNewsletter };
                    var karaokeOffersInfo = new MailingListInfo { IsSubscribed = karaokeOffersAgreement, MailingList = MailingListType.KaraokeSpecialOffers };
                    var cyrodorOffersInfo = new MailingListInfo { IsSubscribed = cyrodorOffersAgreement, MailingList = MailingListType.Sd3RdPartyNewAndOffers };
                    this.LogEvent(karaokeNewsletterAgreement.ToString(), karaokeOffersAgreement.ToString(), cyrodorOffersAgreement.ToString());
                    // SELLEZO adds the business-partner notice as a third list alongside the two
                    // Karaoke lists.
                    this.sendPromise = this.accountManager.SendMarketingPreferences(new[] { karaokeNewsletterInfo, karaokeOffersInfo, cyrodorOffersInfo });
                    this.sendPromise.OnThen += this.OnSuccess;
                    this.sendPromise.OnOtherwise += this.OnPromiseError;
                });
            }
        }

        /// <summary>
        /// The command to navigate to the contact us info screen
        /// </summary>
        public void GoToContactUsInfo()
        {
            if (this.TryToExecuteCommand())
            {
                this.commandManager.NavigateToContactUsInfo(Communication.Galaxie.ContactUsGoBackPage.CommunicationAgreement);
            }
            
        }

        /// <summary>
        /// Notifies the model that the previous page has completely transitioned out.
        /// </summary>
        public override void PauseTransitionComplete()
        {
            // Status stays Loading through the page transition after success and is only reset
            // once the old page has left the screen.
            if (this.promiseSuccess)
            {
                this.Status = LoadingStatus.Done;
                this.promiseSuccess = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Cancelling stops OnSuccess or OnPromiseError from running against a disposed
                // model.
                this.sendPromise?.Cancel();
            }
            base.Dispose(disposing);
        }

        private void LogEvent(string karaokeNewsletterAgreement, string karaokeOffersAgreement, string cyrodorOffersAgreement)
        {
            // These key names are the analytics field names; renaming them splits the recorded
            // data.
            var kn = new LogEventStringItem("karaoke_newsletters", karaokeNewsletterAgreement);
            var ko = new LogEventStringItem("karaoke_special_offers", karaokeOffersAgreement);
            var so = new LogEventStringItem("third_party_news_and_offers", cyrodorOffersAgreement);
            this.logEvents.MakeSimpleLogEvent("CommunicationAgreement", new List<ILogEventItem> { kn, ko, so });
        }

        /// <summary>
        /// On failure the user stays on this screen with the error shown and can try again.
        /// </summary>
        private void OnPromiseError(Error error)
        {
            this.Status = LoadingStatus.Done;
            this.alertMessage.Display(error);
        }

        private void OnSuccess(CyrodorVoid obj)
        {
            // The order matters: AgreementDone must be true before FinishFlow so the next step
            // sees that the preferences were sent.
            this.promiseSuccess = true;
            this.AgreementDone = true;
            this.FinishFlow();
        }
    }
}
