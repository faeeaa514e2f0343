/*
 * Contact-us page controller: the title follows the app brand, GoBackPage passes straight through
 * to the model, the header hides its overlay-menu and burger buttons, and SetupView hands the link
 * and footer clicks to model actions.
 */
using Communication.Galaxie;
using SyviRen.Core.Component;
using SyviRen.Core.Model;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Controller
{
	public class ContactUsInfoController : SKController<ContactUsInfoModel, IContactUsInfoView>
	{
		public ContactUsInfoController(ContactUsInfoModel model, IContactUsInfoView viewHolder, ControllerConstructorParams constructorParams)
			: base(model, viewHolder, constructorParams)
		{
			PageID = "Page_ContactUsInfo";
		}

		/// <summary>
		/// Tradi keeps the label's case; other brands upper-case it.
		/// </summary>
		public override string Title => AppType.Brand == AppBrand.SELLEZO ? Resources.Strings.ContactUsLabel : Resources.Strings.ContactUsLabel.ToUpper();

		/// <summary>
		/// Holds no state of its own; reads and writes go to Model.GoBackPage.
		/// </summary>
		public ContactUsGoBackPage GoBackPage
		{
			get
			{
				return Model.GoBackPage;
			}
			set
			{
				Model.GoBackPage = value;
			}
		}

		protected override void OnCreateHeaderComponents()
		{
			base.OnCreateHeaderComponents();
			// The cast assumes the navigation header is an SKHeader; any other header type throws
			// InvalidCastException here.
			SKHeader header = (SKHeader)NavigationController.Header;
			header.OverlayMenuButtonVisible = false;
			header.BurgerButtonVisible = false;
		}

		protected override void SetupView()
		{
			base.SetupView();

			// The link and the footer each hand their click to a model action.
			ViewHolder.ContactUsLink.SetClickAction(Model.RedirectToHelpCenter);
			ViewHolder.FooterView.SetClickAction(Model.EmailPrivacyPolicy);
		}
	}
}
