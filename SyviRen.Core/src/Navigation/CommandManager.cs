#region Using directives

using System;
using System.Globalization;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Component;
using SyviRen.Core.Controller;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Model;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.Resources;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Threading;
#endregion

namespace SyviRen.Core.Navigation {
	/// <summary>
	/// The application's command manager
	/// </summary>
	public abstract class CommandManager : ICommandManager {
		/// <summary>
		/// Starts at 1, so with the limit of 5 the dev page opens on the fifth call; the count
		/// never resets, so every later call opens it straight away.
		/// </summary>
		private int devSettingClickCount = 1;

		/// <summary>
		/// Number of calls to NavigateToDevSettings needed before the dev settings page is pushed.
		/// </summary>
		public const int NB_CLICK_FOR_DEV_SETTINGS = 5;

		private const string FAQ_URL_SK = "https://sk-support.example/hc/en-us";
		private const string FAQ_URL_SELLEZO = "https://sellezo-support.example";

		private const string HELP_CENTER_URL_SK = "https://sk-support.example/hc/en-us/requests/new";
		private const string HELP_CENTER_URL_SELLEZO = "https://sellezo-support.example/hc/en-us/requests/new";

		/// <summary>
		/// The app identifier.
		/// </summary>
		private readonly IAppIdentifier appIdentifier;

		/// <summary>
		///     The controller creation delegate.
		/// </summary>
		private readonly IControllerCreationDelegate createControllerDelegate;

		/// <summary>
		///     The Uri opener.
		/// </summary>
		private readonly IUrlOpener urlOpener;

		/// <summary>
		/// Static, so every CommandManager instance shares the one navigation controller set
		/// through SetDefaultNavigationController.
		/// </summary>
		private static ICyrodorNavigationController _navigationController;

		/// <summary>
		/// Static and shared across instances; SetTabMenuController disposes the previous value
		/// before replacing it.
		/// </summary>
		private static TabMenuController _tabMenuController;

		/// <summary>
		///     Initializes a new instance of the <see cref="CommandManager"/> class.
		/// </summary>
		/// <param name="createControllerDelegate">The controller creation delegate.</param>
		/// <param name="dialogPresenter">The dialog presenter.</param>
		/// <param name="serverConfig">The server config.</param>
		/// <param name="urlOpener">The Url opener.</param>
		/// <param name="uiThread">The UI thread.</param>
		/// <param name="appIdentifier">The App identifier.</param>
		protected CommandManager(
			IControllerCreationDelegate createControllerDelegate,
			IDialogPresenter dialogPresenter,
			IServerConfig serverConfig,
			IUrlOpener urlOpener,
			IUIThreadQueue uiThread,
			IAppIdentifier appIdentifier
		) {
			// Every dependency is checked here, so the rest of the class can use these fields
			// without null checks.
			this.createControllerDelegate = createControllerDelegate ??
				throw new ArgumentNullException(nameof(createControllerDelegate));
			DialogPresenter = dialogPresenter ??
				throw new ArgumentNullException(nameof(dialogPresenter));
			this.urlOpener = urlOpener ?? throw new ArgumentNullException(nameof(urlOpener));
			UIThread = uiThread ?? throw new ArgumentNullException(nameof(uiThread));
			this.appIdentifier = appIdentifier ?? throw new ArgumentNullException(nameof(appIdentifier));

			// The version comes from a localized format string, so the text follows the current
			// culture.
			string appInfo = Resources.Strings.ApplicationName + ": " + string.Format(CultureInfo.CurrentCulture, Resources.Strings.Version, serverConfig.ClientVersion);
			// Appended to support messages, e.g. "\n\nAppName, Version x,\nAndroid: Pixel\nOS:13",
			// with two leading newlines to keep it apart from the user's text.
			SupportInfo = string.Format(
				CultureInfo.CurrentCulture,
				"\n\n{0},\n{1}: {2}\nOS:{3}",
				appInfo,
				serverConfig.OsType,
				serverConfig.DeviceModel,
				serverConfig.OsVersion
			);
		}
		/// <summary>
		/// Stays null until SetDefaultNavigationController is called, and every navigation method
		/// below dereferences it inside the UI thread callback.
		/// </summary>
		public ICyrodorNavigationController NavigationController => _navigationController;

		/// <summary>
		///     The dialog presenter.
		/// </summary>
		protected IDialogPresenter DialogPresenter { get; }

		/// <summary>
		/// The tab menu controller
		/// </summary>
		public TabMenuController TabMenuController => _tabMenuController;


		/// <summary>
		///     UI thread.
		/// </summary>
		protected IUIThreadQueue UIThread { get; }

		/// <summary>
		///     The support information.
		/// </summary>
		public string SupportInfo { get; set; }

		/// <summary>
		///     Send the privacy policy by email.
		/// </summary>
		public abstract void EmailPrivacyPolicy();

		/// <summary>
		///     Send an email to the support.
		/// </summary>
		public abstract void EmailSupport();

		/// <summary>
		///     Send an email to the given address.
		/// </summary>
		/// <param name="address">the recipient address</param>
		/// <param name="subject">the email subject</param>
		/// <param name="body">the email body</param>
		/// <param name="emailSentCallback">called once the email is sent</param>
		public abstract void EmailSupport(string address, string subject, string body, Action emailSentCallback);

		/// <summary>
		///     Open the communication preferences page.
		/// </summary>
		/// <param name="url">the page url</param>
		public abstract void GoToCommunicationPreferencesPage(string url);

		/// <summary>
		///     Open the given url.
		/// </summary>
		/// <param name="url">the url to open</param>
		public abstract void GoToUrl(string url);

		/// <summary>
		///     Restart the application.
		/// </summary>
		public abstract void RestartApp();

		/// <summary>
		/// Sinces the Uri needs to have "http://" we pass this method must be called to verify before redirecting the URL
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public static string AdjustUrl(string url) {
			// Since the Uri needs to have "http://" we pass this method must be called to verify before redirecting the URL
			if (!url.StartsWith("http"))
				url = "http://" + url;

			return url;
		}

		/// <summary>
		///     Define the default navigation controller for Karaoke application.
		/// </summary>
		/// <param name="navigationController">the default Navigation controller used in this application</param>
		public static void SetDefaultNavigationController(ICyrodorNavigationController navigationController) {
			_navigationController = navigationController;
		}

		/// <summary>
		/// Set the tab controller.
		/// </summary>
		/// <param name="tabMenuController">The tab menu controller.</param>
		public static void SetTabMenuController(TabMenuController tabMenuController) {

			// The outgoing controller is disposed before the new one is stored; passing the same
			// instance again would dispose the controller that is then kept.
			_tabMenuController?.Dispose();
			_tabMenuController = tabMenuController;
		}

		/// <summary>
		///     Move to the previous page.
		/// </summary>
		public virtual void NavigateBack() {
			UIThread.Call(() => NavigationController.Pop());
		}

		/// <summary>
		///     Navigate to the account page.
		/// </summary>
		public virtual void NavigateToAccountAndSettings() {
			UIThread.Call(() => {
				// The cast throws if the navigation header is not an SKHeader.
				SKHeader header = (SKHeader)NavigationController.Header;
				header.OverlayMenuButtonVisible = false;
				header.BurgerButtonVisible = false;
				AccountAndSettingsController controller =
					createControllerDelegate.CreateController<AccountAndSettingsController>();
				NavigationController.Push(controller, true);
			});
		}

		public virtual void NavigateToContactUsInfo(ContactUsGoBackPage goBackPage) {
			UIThread.Call(() => {
				ContactUsInfoController controller = createControllerDelegate.CreateController<ContactUsInfoController>();
				controller.GoBackPage = goBackPage;
				NavigationController.Push(controller, true);
			});
		}

		/// <summary>
		///     Open the "dev" page
		/// </summary>
		public virtual void NavigateToDevSettings() {
			// Below the threshold the call only counts up and pushes nothing.
			if (devSettingClickCount >= NB_CLICK_FOR_DEV_SETTINGS) {
				UIThread.Call(() => {
					NavigationController.PushUnique<DevSettingsController>();

				});
			} else {
				devSettingClickCount++;
			}
		}

		public virtual void NavigateToEULA() {
			UIThread.Call(() => {
				LegalDocumentController controller = createControllerDelegate.CreateController<LegalDocumentController>();
				controller.LegalDocumentType = LegalDocumentType.EULA;
				NavigationController.Push(controller, true);
			});
		}

		public virtual void NavigateToFAQ() {
			// Only the MusicChoice brand gets the SELLEZO site; every other brand falls back to the SK
			// site.
			if (AppType.Brand == AppBrand.SELLEZO) {
				GoToUrl(FAQ_URL_SELLEZO);
			} else {
				GoToUrl(FAQ_URL_SK);
			}
		}

		public virtual void NavigateToLogsSettings() {
			UIThread.Call(() => {
				NavigationController.PushUnique<LogsSettingsController>();

			});
		}

		public virtual void NavigateToPrivacy() {
			UIThread.Call(() => {
				LegalDocumentController controller = createControllerDelegate.CreateController<LegalDocumentController>();
				controller.LegalDocumentType = LegalDocumentType.PrivacyPolicies;
				NavigationController.Push(controller, true);
			});
		}


		/// <summary>
		///     Redirect to the Splash page.
		/// </summary>
		/// <param name="direction">the animation direction for this navigation</param>
		public virtual void NavigateToSplash(AnimationDirection direction = AnimationDirection.None) {
			UIThread.Call(() => {
				NavigationController.SetRoot<SplashController>(direction);
			});
		}

		/// <summary>
		///     Redirect to the tabbar page.
		/// </summary>
		public virtual void NavigateToTabMenu() {
			UIThread.Call(() => {
				NavigationController.SetRoot<TabMenuController>();
			});
		}

		public virtual void RedirectToHelpCenter() {
			// Same brand split as NavigateToFAQ.
			if (AppType.Brand == AppBrand.SELLEZO) {
				GoToUrl(HELP_CENTER_URL_SELLEZO);
			} else {
				GoToUrl(HELP_CENTER_URL_SK);
			}
		}

		/// <summary>
		/// Go back to the root "Home" Screen
		/// </summary>
		public void GoBackToRoot() {
			UIThread.Call(() => NavigationController.PopToRoot());
		}

		public void GoToDeleteAccount(string url) {
			// Posted rather than called, so the browser opens after the current UI work has
			// finished.
			UIThread.Post(() => {
				urlOpener.OpenUrl(
					url,
					() => {
						// The second OpenUrl argument runs when the url cannot be opened; it shows
						// a dismissible error dialog with a single OK button.
						DialogPresenter.Show(
							new StyledDialogBuilder()
							.SetIsDismissible(true)
							.SetMessage(Resources.Strings.ErrorViewMessage)
							.AddButton(new DialogButton(CyrodorStrings.OK, DialogButtonStyle.Important, null))
							.Build()
						);

					}
				);
			});
		}

		/// <summary>
		///    Open the external link and browse to the specified url
		/// </summary>
		/// <param name="url">the external link url</param>
		public void GoToExternalLink(string url) {
			UIThread.Post(() => {
				urlOpener.OpenUrl(url);
			});
		}

		/// <summary>
		///     Redirect to the itunes subscriptions and cancel page.
		/// </summary>
		public void GoToIosManageSubscription() {
			const string linkSubscription =
				"itms-apps://buy.itunes.apple.com/WebObjects/MZFinance.woa/wa/manageSubscriptions";
			GoToExternalLink(linkSubscription);
		}


		/// <summary>
		///     Open the store and download or update the specified application.
		/// </summary>
		public void GoToStore() {
			UIThread.Post(() => {
				urlOpener.OpenStore(appIdentifier.GetAppIdentifier());
			});
		}

		/// <summary>
		///     Navigate back to controller of the given type
		/// </summary>
		/// <param name="controllerType">type of the wanted controller to go back too</param>
		public void NavigateBackToController(Type controllerType) {
			UIThread.Call(() => {
				// Pops back to the first controller of this exact runtime type that is already in
				// the stack.
				NavigationController.PopTo(controllerType, true, false);

			});
		}

		public void NavigateToArtistBrowse(string artistID, string artistName) {
			UIThread.Call(() => {
				ArtistBrowseSongController controller =
					createControllerDelegate.CreateController<ArtistBrowseSongController>();

				controller.ArtistID = artistID;
				controller.ArtistName = artistName;
				// Screens pushed into the Home tab are given the shared tab menu controller, which
				// is null until SetTabMenuController has run.
				controller.TabMenuController = TabMenuController;
				TabMenuController.PushControllerToHome(controller, true);

			});
		}

		/// <summary>
		///     Opens the view with the artists filtered by the given genre
		/// </summary>
		/// <param name="artistsGenreID">the ID of the genre for browsing artists</param>
		public void NavigateToArtistFilteredList(string artistsGenreID) {
			UIThread.Call(() => {
				ArtistListController controller =
					createControllerDelegate.CreateController<ArtistListController>();

				controller.GenreFilter = artistsGenreID;
				controller.TabMenuController = TabMenuController;
				TabMenuController.PushControllerToHome(controller, true);

			});
		}

		/// <summary>
		///     Navigate to the communication preferences web view
		/// </summary>
		/// <param name="prefCenterData">communication preferences data</param>
		public void NavigateToCommunicationPreferencesWebView(UserPreferenceCenterData prefCenterData) {
			UIThread.Call(() => {
				CommunicationPreferencesController controller =
					createControllerDelegate.CreateController<CommunicationPreferencesController>();
				controller.PrefCenterData = prefCenterData;
				NavigationController.Push(controller, true);
			});
		}

		public void NavigateToFilteredList(string genreFilter, string eraFilter, string languageFilter) {
			UIThread.Call(() => {

				BrowseController controller =
					createControllerDelegate.CreateController<BrowseController>();

				controller.GenreFilter = genreFilter;
				controller.EraFilter = eraFilter;
				controller.LanguageFilter = languageFilter;
				controller.TabMenuController = TabMenuController;
				TabMenuController.PushControllerToHome(controller, true);

			});
		}

		public void NavigateToPartyMix(string id) {
			UIThread.Call(() => {
				PartyMixController controller =
					createControllerDelegate.CreateController<PartyMixController>();

				controller.PartyMixID = id;
				controller.TabMenuController = TabMenuController;
				TabMenuController.PushControllerToHome(controller, true);

			});
		}

		public void NavigateToWebview(string url) {
			UIThread.Call(() => {
				ExternalLinkController controller =
					createControllerDelegate.CreateController<ExternalLinkController>();

				controller.Url = url;
				NavigationController.Push(controller, true);

			});
		}

		/// <summary>
		/// Push a controller to the navigation controller is no collision is in the way
		/// </summary>
		/// <param name="controller">the controller to push</param>
		public void PushUnique(ISKController controller) {
			UIThread.Call(() => {
				NavigationController.PushUnique(controller);
			});
		}
	}
}
