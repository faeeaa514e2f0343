/*
 * Shows a preference page inside a web view, loading the URL from PrefCenterData and mirroring the
 * web view's loading state into the model's loader. OnPageLoading is hooked to the navigation
 * object before the URL is loaded. While the web view has history, back presses are routed through
 * the command manager.
 */
using System;
using Communication.Galaxie;
using SyviRen.Core.Component;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller
{
	public class CommunicationPreferencesController : SKController<CommunicationPreferencesModel, ICommunicationPreferencesView>
	{
		private readonly ICommandManager commandManager;
		private readonly IWebViewNavigation webViewNavigation;

		public CommunicationPreferencesController(CommunicationPreferencesModel model, ICommunicationPreferencesView viewHolder,
			ControllerConstructorParams constructorParams, IWebViewNavigation webViewNavigation, ICommandManager manager)
			: base(model, viewHolder, constructorParams)
		{
			PageID = "Page_CommunicationPreferences";
			
			this.webViewNavigation = InstanceHolder.Hold(webViewNavigation);
			commandManager = InstanceHolder.Hold(manager);
		}

		/// <summary>
		/// SELLEZO shows the string as it is; every other brand shows it upper-cased.
		/// </summary>
		public override string Title => AppType.Brand == AppBrand.SELLEZO ? Resources.Strings.CommunicationPreferences : Resources.Strings.CommunicationPreferences.ToUpper();

		/// <summary>
		/// Must be assigned before SetupView runs, because SetupView reads its Url without a null
		/// check.
		/// </summary>
		public Communication.Galaxie.Model.UserPreferenceCenterData PrefCenterData { get; internal set; }

		public override bool OnBackPressed()
		{
			// With web history present, the command manager's GoBackToRoot is called and false is
			// returned instead of deferring to the base handling.
			if (ViewHolder.WebView.CanGoBack())
			{
				commandManager.GoBackToRoot();
				return false;
			}
			else
			{
				return base.OnBackPressed();
			}
		}

		protected override void OnCreateHeaderComponents()
		{
			base.OnCreateHeaderComponents();
			SKHeader header = (SKHeader)NavigationController.Header;
			header.OverlayMenuButtonVisible = false;
			header.BurgerButtonVisible = false;
		}

		protected override void SetupView()
		{
			base.SetupView();

			View.BackgroundColor = Colors.WhiteColor;

			// Assigned before LoadUrl so the loader also reflects the first page's loading.
			webViewNavigation.OnPageLoading = OnPageLoading;

			IWebViewElement webViewElement = ViewHolder.WebView;

			webViewElement.SetWebViewNavigation(webViewNavigation);
			webViewElement.LoadUrl(PrefCenterData.Url);
		}

		/// <summary>
		/// True shows the model's loader; false hides it.
		/// </summary>
		private void OnPageLoading(bool isLoading)
		{
			if (isLoading)
			{
				Model.ShowLoader();
			}
			else
			{
				Model.HideLoader();
			}
		}
	}
}
