/*
 * Backs the contact screen: the privacy-policy email and help-center actions are passed straight
 * to the command manager. GoBackPage holds the page to return to and is never read here.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.UI.Core.API.Model
{
    public class ContactUsInfoModel : LoadModel
    {
        private readonly ICommandManager commandManager;

        public ContactUsInfoModel(IUIThreadQueue uiThread, ICommandManager commandManager)
            : base(uiThread)
        {
            this.commandManager = InstanceHolder.Hold(commandManager);
        }

        /// <summary>
        /// Set by whoever opens the screen; this model only stores it.
        /// </summary>
        public ContactUsGoBackPage GoBackPage { get; set; }

        #region public

        public void EmailPrivacyPolicy()
        {
            commandManager.EmailPrivacyPolicy();
        }

        public void RedirectToHelpCenter()
        {
            commandManager.RedirectToHelpCenter();
        }

        #endregion
    }
}
