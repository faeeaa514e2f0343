/*
 * Presents a page where the user must pick an account choice. The view's UserChose event is
 * forwarded to the model from SetupView until Dispose removes the subscription, and the resulting
 * choice is read back through UserChoice.
 */
using Communication.Galaxie;
using SyviRen.Core.Component;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Controller
{
	public class CreateAccountSuggestionController : SKFlowController<CreateAccountSuggestionModel, ICreateAccountSuggestionView>
	{
		public CreateAccountSuggestionController(CreateAccountSuggestionModel model, ICreateAccountSuggestionView viewHolder,
			ControllerConstructorParams constructorParams) : base(model, viewHolder, constructorParams)
		{
			PageID = "Page_CreateAccountSuggestion";
		}

		/// <summary>
		/// SELLEZO keeps the string's case; other brands upper-case it.
		/// </summary>
		public override string Title => AppType.Brand == AppBrand.SELLEZO ? Resources.Strings.LoginCreateAccount : Resources.Strings.LoginCreateAccount.ToUpper();

		public CreateAccountSuggestionChoices UserChoice
		{
			get
			{
				return Model.UserChoice;
			}
		}

		public override bool OnBackPressed()
		{
			// Navigation needs to be disabled on this page - user has to choose
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes the subscription made in SetupView so the view no longer calls into the
				// model.
				ViewHolder.UserChose -= Model.OnUserChose;
			}
			base.Dispose(disposing);
		}

		protected override void OnCreateHeaderComponents()
		{
			// The base header setup is not called; only the left navigation item is cleared, so no
			// back control appears.
			HeaderComponents.LeftNavigationItem = null;
		}

		protected override void SetupView()
		{
			base.SetupView();

			ViewHolder.UserChose += Model.OnUserChose;
		}
	}
}
