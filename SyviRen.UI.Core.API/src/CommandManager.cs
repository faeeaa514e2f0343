/*
 * Turns app commands into navigation on a process-wide navigation controller or tab menu
 * controller, or into opening external links. Most navigation methods build a controller through
 * the creation delegate, set its inputs and push it inside a UIThread.Call lambda; external links
 * and the store are opened through UIThread.Post instead. Both controllers are static and set
 * through SetDefaultNavigationController and SetTabMenuController, so they must be set before any
 * navigation lambda runs. Email, plain URL opening and restart are left to subclasses, while the
 * constructor composes SupportInfo once from the server config.
 */
using System;
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Dialog;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.Core.API;
using System.Globalization;
using Communication.Galaxie.Request.Parameters;
using Cyrodor.UI.Core.API.Threading;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Controller.Login;
using Cyrodor.UI.Core.API.Controller;
using SyviRen.UI.Core.Implementation;
using SyviRen.UI.Core.API.Controller.TestProtocol;
using SyviRen.Core.API.LocalData;

namespace SyviRen.UI.Core.API
{
    /// <summary>
    /// Central navigation and link commands; UI work is marshalled through UIThread.
    /// </summary>
    public abstract class CommandManager : ICommandManager
    {
        /// <summary>
        /// One FAQ root and one new-request page per brand; NavigateToFAQ and RedirectToHelpCenter
        /// choose between them through AppType.Brand, which reads as Sellezo until a brand is set.
        /// </summary>
        private const string FAQ_URL_SELLEZO = "https://support.alpha-help.example";
        private const string FAQ_URL_SK = "https://beta-help.example/hc/en-us";
        private const string HELP_CENTER_URL_SELLEZO = "https://support.alpha-help.example/hc/en-us/requests/new";
        private const string HELP_CENTER_URL_SK = "https://beta-help.example/hc/en-us/requests/new";

        /// <summary>
        /// Compared with &gt;= against a counter that starts at 1, so a threshold of 1 or less
        /// would open dev settings on the very first call.
        /// </summary>
        public const int NB_CLICK_FOR_DEV_SETTINGS = 5;

        private readonly IControllerCreationDelegate createControllerDelegate;
        private readonly IUrlOpener urlOpener;
        private readonly IAppIdentifier appIdentifier;
        /// <summary>
        /// Starts at 1, so the fifth call opens dev settings: calls 1–4 raise the count from 1 to
        /// 5.
        /// </summary>
        private int devSettingClickCount = 1;

        /// <summary>
        /// Static, so all CommandManager instances share one navigation controller and one tab menu
        /// controller.
        /// </summary>
        private static ICyrodorNavigationController _navigationController;
        /// <summary>
        /// Null until SetTabMenuController runs; TabMenuController's constructor calls it with
        /// itself. The methods that push onto the home tab dereference it without a null check.
        /// </summary>
        private static TabMenuController _tabMenuController;

        protected CommandManager(IControllerCreationDelegate createControllerDelegate,
                                 IDialogPresenter dialogPresenter,
                                 IServerConfig serverConfig,
                                 IUrlOpener urlOpener,
                                 IUIThreadQueue uiThread,
            IAppIdentifier appIdentifier)
        {
            // Each dependency is checked here, so the lambdas below use them without further null
            // checks.
            this.createControllerDelegate = createControllerDelegate ?? throw new ArgumentNullException("createControllerDelegate");
            DialogPresenter = dialogPresenter ?? throw new ArgumentNullException("dialogPresenter");
            this.urlOpener = urlOpener ?? throw new ArgumentNullException("urlOpener");
            UIThread = uiThread ?? throw new ArgumentNullException("uiThread");
            this.appIdentifier = appIdentifier ?? throw new ArgumentNullException("appIdentifier");

            // Support text appended to outgoing support mails, e.g. "\n\nApp: Version x,\nOS type:
            // model\nOS:version".
            string baseInfo = Resources.Strings.ApplicationName + ": " + string.Format(CultureInfo.CurrentCulture, Resources.Strings.Version, serverConfig.ClientVersion);

            // serverConfig is read only here and not stored, so its values are captured once at
            // construction; later changes to it reach SupportInfo only if the setter is used.
            SupportInfo =  String.Format(CultureInfo.CurrentCulture, "\n\n{0},\n{1}: {2}\nOS:{3}",
                                        baseInfo,
                                        serverConfig.OsType,
                                        serverConfig.DeviceModel,
                                        serverConfig.OsVersion);
        }

        /// <summary>
        /// Both are set non-null by the constructor and exposed to subclasses.
        /// </summary>
        protected IDialogPresenter DialogPresenter { get; }
        protected IUIThreadQueue UIThread { get; }

        /// <summary>
        /// NavigateToFAQ and RedirectToHelpCenter route through GoToUrl, so a subclass's GoToUrl
        /// decides how those pages open.
        /// </summary>
        public abstract void EmailPrivacyPolicy();
        public abstract void EmailSupport();
        public abstract void EmailSupport(string address, string subject, string body, Action emailSentCallback);
        public abstract void GoToCommunicationPreferencesPage(string url);
        public abstract void GoToUrl(string url);
        public abstract void RestartApp();

        public static void SetDefaultNavigationController(ICyrodorNavigationController navigationController)
        {
            // The previous controller is disposed, so callers must not keep using it after
            // replacement.
            _navigationController?.Dispose();
            // Passing null leaves no controller after disposing the old one, so any later
            // navigation lambda would fail on the null reference.
            _navigationController = navigationController;
        }

        public static void SetTabMenuController(TabMenuController tabMenuController)
        {
            // Each newly constructed TabMenuController registers itself here, so it disposes the
            // tab menu that was registered before it.
            _tabMenuController?.Dispose();
            _tabMenuController = tabMenuController;
        }

        public ICyrodorNavigationController NavigationController
        {
            // Instance property over static state, so every CommandManager returns the same
            // controller.
            get { return _navigationController; }
        }

        public TabMenuController TabMenuController
        {
            get { return _tabMenuController; }
        }

        public string SupportInfo { get; set; }

        public static string AdjustUrl(string url)
        {
            if (!url.StartsWith("http"))
            {
                url = "http://" + url;
            }
            return url;
        }

        public virtual void NavigateBack()
        {
            // NavigationController is read when the lambda runs, not when NavigateBack is called,
            // so a controller replaced in between is the one popped.
            UIThread.Call(() => NavigationController.Pop(true));
        }

        public void NavigateBackToController(Type controllerType)
        {
            UIThread.Call(() =>
            {
                NavigationController.PopTo(controllerType, true, false);
            });
        }

        public virtual void NavigateToAccountAndSettings()
        {
            UIThread.Call(() =>
            {
                // Assumes the header is an SKHeader; the cast throws otherwise.
                var header = (SKHeader)NavigationController.Header;
                // Hiding both buttons before the push matches what the tab menu's own overlay item
                // does; the tab menu shows them again when it resumes.
                header.OverlayMenuButtonVisible = false;
                header.BurgerButtonVisible = false;
                var controller = createControllerDelegate.CreateController<AccountAndSettingsController>();
                NavigationController.Push(controller, true);
            });
        }

        public virtual void NavigateToContactUsInfo(ContactUsGoBackPage goBackPage)
        {
            UIThread.Call(() =>
            {
                var controller = createControllerDelegate.CreateController<ContactUsInfoController>();
                // GoBackPage is set before the push, so the controller already has it when it is
                // first shown.
                controller.GoBackPage = goBackPage;
                NavigationController.Push(controller, true);
            });
        }

        /// <summary>
        /// Once the threshold is reached the counter stops increasing, so every later call opens
        /// dev settings.
        /// </summary>
        public virtual void NavigateToDevSettings()
        {
            if (devSettingClickCount >= NB_CLICK_FOR_DEV_SETTINGS)
            {
                UIThread.Call(() =>
                {
                    // Built by the navigation controller from the type, not through
                    // createControllerDelegate.
                    NavigationController.PushUnique<DevSettingsController>(true, true);
                });
                return;
            }

            // The counter is per instance, unlike the static controllers, so a new CommandManager
            // starts counting from 1 again.
            devSettingClickCount++;
        }

        public virtual void NavigateToEULA()
        {
            UIThread.Call(() =>
            {
                var controller = createControllerDelegate.CreateController<LegalDocumentController>();
                controller.LegalDocumentType = LegalDocumentType.EULA;
                NavigationController.Push(controller, true);
            });
        }

        /// <summary>
        /// Any brand other than Sellezo uses the SK FAQ.
        /// </summary>
        public virtual void NavigateToFAQ()
        {
            if (AppType.Brand == AppBrand.SELLEZO)
            {
                GoToUrl(FAQ_URL_SELLEZO);
                return;
            }

            GoToUrl(FAQ_URL_SK);
        }

        public virtual void NavigateToLogsSettings()
        {
            UIThread.Call(() =>
            {
                NavigationController.PushUnique<LogsSettingsController>(true, true);
            });
        }

        public virtual void NavigateToPrivacy()
        {
            UIThread.Call(() =>
            {
                var controller = createControllerDelegate.CreateController<LegalDocumentController>();
                controller.LegalDocumentType = LegalDocumentType.PrivacyPolicies;
                NavigationController.Push(controller, true);
            });
        }

        /// <summary>
        /// Backward by default, the same direction NavigateToTabMenu always uses.
        /// </summary>
        public virtual void NavigateToSplash(AnimationDirection direction = AnimationDirection.Backward)
        {
            UIThread.Call(() =>
            {
                NavigationController.SetRoot<SplashController>(direction);
            });
        }

        public virtual void NavigateToTabMenu()
        {
            UIThread.Call(() =>
            {
                // Any TabMenuController constructed for this root registers itself through
                // SetTabMenuController, which disposes the previous tab menu.
                NavigationController.SetRoot<TabMenuController>(AnimationDirection.Backward);
            });
        }

        /// <summary>
        /// Takes an already built controller, unlike the generic PushUnique calls that create one
        /// from a type.
        /// </summary>
        public void PushUnique(ISKController controller)
        {
            UIThread.Call(() =>
            {
                NavigationController.PushUnique(controller, true, true);
            });
        }

        /// <summary>
        /// Any brand other than Sellezo uses the SK help center.
        /// </summary>
        public virtual void RedirectToHelpCenter()
        {
            if (AppType.Brand == AppBrand.SELLEZO)
            {
                GoToUrl(HELP_CENTER_URL_SELLEZO);
                return;
            }
            
            GoToUrl(HELP_CENTER_URL_SK);
        }

        
        public void GoBackToRoot()
        {
            // Pops the main navigation controller, not the stack of any tab inside the tab menu.
            UIThread.Call(() => NavigationController.PopToRoot(true));
        }

        /// <summary>
        /// AdjustUrl is not applied here; the URL reaches the opener exactly as given.
        /// </summary>
        public void GoToExternalLink(string url)
        {
            // Posted rather than called, so opening the URL happens asynchronously on the UI
            // thread.
            UIThread.Post(() =>
            {
                urlOpener.OpenUrl(url);
            });
        }

        public void GoToIosManageSubscription()
        {
            // Goes through GoToExternalLink, so it opens via urlOpener on the UI thread like any
            // other external link.
            GoToExternalLink("itms-apps://buy.itunes.apple.com/WebObjects/MZFinance.woa/wa/manageSubscriptions");
        }

        public void GoToStore()
        {
            UIThread.Post(() =>
            {
                // The app identifier is read when the posted action runs, not when GoToStore is
                // called.
                urlOpener.OpenStore(appIdentifier.GetAppIdentifier());
            });
        }

        /// <summary>
        /// Pushes onto the home tab through TabMenuController, which must already have been set.
        /// </summary>
        public void NavigateToArtistBrowse(string artistID, string artistName)
        {
            // PushControllerToHome switches to the home tab first when another tab is selected, so
            // the page lands on the visible stack.
            UIThread.Call(() =>
            {
                var controller = createControllerDelegate.CreateController<ArtistBrowseSongController>();
                controller.ArtistID = artistID;
                controller.ArtistName = artistName;
                // Gives the pushed page a reference to the same shared tab menu, which it can use
                // for its own pushes.
                controller.TabMenuController = TabMenuController;
                TabMenuController.PushControllerToHome(controller, true);
            });
        }

        public void NavigateToArtistFilteredList(string artistsGenreID)
        {
            UIThread.Call(() =>
            {
                var controller = createControllerDelegate.CreateController<ArtistListController>();
                controller.GenreFilter = artistsGenreID;
                controller.TabMenuController = TabMenuController;
                TabMenuController.PushControllerToHome(controller, true);
            });
        }

        public void NavigateToCommunicationPreferencesWebView(UserPreferenceCenterData prefCenterData)
        {
            UIThread.Call(() =>
            {
                var controller = createControllerDelegate.CreateController<CommunicationPreferencesController>();
                controller.PrefCenterData = prefCenterData;
                NavigationController.Push(controller, true);
            });
        }

        /// <summary>
        /// All three filters are copied unchanged onto the browse controller; none is checked here.
        /// </summary>
        public void NavigateToFilteredList(string genreFilter, string eraFilter, string languageFilter)
        {
            UIThread.Call(() =>
            {
                var controller = createControllerDelegate.CreateController<BrowseController>();
                controller.GenreFilter = genreFilter;
                controller.EraFilter = eraFilter;
                controller.LanguageFilter = languageFilter;
                controller.TabMenuController = TabMenuController;
                TabMenuController.PushControllerToHome(controller, true);
            });
        }

        /// <summary>
        /// Like the artist pages, this joins the home tab stack instead of covering the whole tab
        /// menu.
        /// </summary>
        public void NavigateToPartyMix(string id)
        {
            UIThread.Call(() =>
            {
                var controller = createControllerDelegate.CreateController<PartyMixController>();
                controller.PartyMixID = id;
                controller.TabMenuController = TabMenuController;
                TabMenuController.PushControllerToHome(controller, true);
            });
        }

        /// <summary>
        /// Pushed on the main navigation controller, so the web view covers the tab menu instead of
        /// joining a tab stack; the URL is passed without AdjustUrl.
        /// </summary>
        public void NavigateToWebview(string url)
        {
            UIThread.Call(() =>
            {
                var controller = createControllerDelegate.CreateController<ExternalLinkController>();
                controller.Url = url;
                NavigationController.Push(controller, true);
            });
        }
    }
}
