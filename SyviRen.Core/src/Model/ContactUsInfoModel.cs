/*
 * Forwards the contact-us screen's privacy-policy email and help-center actions to the command
 * manager, and carries the page to go back to in GoBackPage.
 */
#region Usings

using SyviRen.Core.Navigation;
using Cyrodor.UI.Core.API.Threading;
using Communication.Galaxie;


#endregion

namespace SyviRen.Core.Model
{
	public class ContactUsInfoModel : LoadModel
	{
		private readonly ICommandManager commandManager;
		public ContactUsInfoModel(IUIThreadQueue uiThread, ICommandManager commandManager) : base(uiThread)
		{
			this.commandManager = InstanceHolder.Hold(commandManager);
		}

		public ContactUsGoBackPage GoBackPage { get; set; }

		public void EmailPrivacyPolicy()
		{
			commandManager.EmailPrivacyPolicy();
		}

		public void RedirectToHelpCenter()
		{
			commandManager.RedirectToHelpCenter();
		}
	}
}
