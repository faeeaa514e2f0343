/*
 * Wires the application's object graph into the given container. It makes the container the global
 * service locator and registers the core services. It then hands the same container to the
 * communication, Android UI, Chromecast, payment, video and audio factory setups, and maps each
 * controller view interface to its view class. Last, it picks the tab menu and contextual menu by
 * device form factor. Most services are singletons, while views, helpers and builders are
 * registered without a scope argument. The caller's build and parameter objects are registered as
 * fixed instances.
 */
using SyviRen.Core.Facebook;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.View.Login;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Rating;
using Communication.AppServer;
using SyviRen.Core.Ads;
using Cyrodor.Video.Core;
using Android.Util;
using BeldeFen;
using SyviRen.Core.Features;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Accounts;
using SyviRen.Core.MarketingCloud;
using SyviRen.Core.Logging;
using SyviRen.Core.Logging.Play;
using Cyrodor.Chromecast;
using SyviRen.Core.Cast;
using SyviRen.Core.Player;
using SyviRen.Core.Popup;
using SyviRen.Core.Settings;
using Cyrodor.Audio;
using Communication.Galaxie;
using SyviRen.Core.Navigation;
using SyviRen.Core.Model;
using SyviRen.Core.Errors;
using SyviRen.Core.DeepLink;
using Cyrodor.UI.Core.API.Service;
using Communication;
using Cyrodor.UI.Core.API.Component.ContextualMenu;

namespace SyviRen.Core.Setup
{
    public static class SKUIFactorySetup
    {
        /// <summary>
        /// Expected to run once at startup, before anything resolves services through the container
        /// or ServiceLocator. productionBuild and appParams arrive already built and are registered
        /// as they are rather than constructed by the container.
        /// </summary>
        public static void Setup(IContainer container, IProductionBuild productionBuild, IAppParamsProvider appParams) {
            // Done first so that any code reaching services through the static ServiceLocator
            // resolves from this same container, which the rest of the method fills.
            ServiceLocator.SetServiceProvider(container);

            container.Register<IErrorNotifier, ErrorNotifier>(Scope.Singleton);
            container.Register<IAccountManager, AccountManager>(Scope.Singleton);
            container.Register<IAccount, Account>(Scope.Singleton);
            container.Register<Account>(Scope.Singleton);
            container.Register<IFavoriteManager, FavoriteManager>(Scope.Singleton);
            container.Register<IFeatureService, FeatureService>(Scope.Singleton);
            container.Register<ILogPlaySystem, LogPlaySystem>(Scope.Singleton);
            container.Register<ISongQueue, SongQueue>(Scope.Singleton);
            container.Register<ILogPlayStrategy, LogToServerStrategy>(Scope.Singleton);
            container.Register<PlayerOnAudioFocusChangedBehavior>(Scope.Singleton);
            container.Register<PlayerOnRouteChangedBehavior>(Scope.Singleton);
            container.Register<PlayerModel>(Scope.Singleton);
            // The ILogEvents factory below resolves this registration and attaches it as the first
            // of its two loggers.
            container.Register<ILogEventLogger, CyrodorLogEventLogger>(Scope.Singleton);

            container.Register<IGuestID, GuestID>(Scope.Singleton);
            container.Register<MarketingCloudManager>(Scope.Singleton);
            container.Register<AppConfig>(Scope.Singleton);
            // Built by a factory, not by type, so that the single LogEvents instance gets its time
            // provider and has the registered event loggers attached once, when it is first
            // resolved. The platform setup registers the Firebase logger.
            container.Register<ILogEvents>(() => {
                // The time provider is resolved from the container at this point, so an
                // ISystemTimeProvider must be registered by the time ILogEvents is first resolved.
                var logEvents = new LogEvents(container.GetService<Cyrodor.UI.Core.API.Utils.Time.ISystemTimeProvider>());
                logEvents.AddLogger(container.GetService<ILogEventLogger>());
                logEvents.AddLogger(container.GetService<SyviRen.Core.API.Firebase.IFirebaseLogEventLogger>());
                return logEvents;
            }, Scope.Singleton);
            container.Register<IRemoteQuery, RemoteQuery>(Scope.Singleton);
            container.Register<IRequestDefaultValues, RequestDefaultValues>(Scope.Singleton);
            container.Register<ICastDeviceManager, CastDeviceManager>(Scope.Singleton);
            container.Register<IDLNAPlayerManager, DLNAPlayerManager>(Scope.Singleton);
            container.Register<IChromecastManager, ChromecastManager>(Scope.Singleton);
            container.AddDynamicRegistration<DataModelExtension>();

            // Lets the communication layer add its own registrations to the same container after
            // the core services above.
            CommunicationFactory.Setup(container);

            // Each of these setups receives the same container, so the Android UI, Chromecast,
            // payment, video and audio implementations they add sit alongside the core
            // registrations made above.
            Cyrodor.UI.Android.API.Factory.FactorySetup.Setup(container);
            Cyrodor.Chromecast.Android.API.Factory.ChromecastFactorySetup.Setup(container);
            PaymentFactory.Setup(container);
            Cyrodor.Video.Android.VideoFactory.Setup(container);
            Cyrodor.Audio.Android.Factory.AudioFactory.Setup(container);
            // Registered without a scope argument, unlike the singleton managers around it, so it
            // gets the container's default lifetime.
            container.Register<IChromecastAppIdInitializer, ChromecastAppIdInitializer>();
            container.Register<INavigationUI, NavigationUI>(Scope.Singleton);
            container.Register<IServerConfig, SKServerConfig>(Scope.Singleton);
            container.Register<IAlertMessage, AlertMessage>(Scope.Singleton);
            container.Register<IControllerCreationDelegate, Controller.SKControllerCreator>(Scope.Singleton);
            container.Register<AppRatingSettings>(Scope.Singleton);
            container.Register<IAppRatingManager, AppRatingManager>(Scope.Singleton);
            container.Register<ISKCoreInitializer, SKCoreInitializer>(Scope.Singleton);
            container.Register<AppSettings>(Scope.Singleton);
            container.Register<SKUI>(Scope.Singleton);
            container.Register<IContextualMenuHelper, ContextualMenuHelper>();
            container.Register<IMenuService, MenuService>(Scope.Singleton);
            container.Register<IContextualMenuViewBuilder, ContextualMenuViewBuilder>();
            container.Register<IDeepLinkManager, DeepLinkManager>(Scope.Singleton);
            container.Register<IDeepLinker, DeepLinker>(Scope.Singleton);
            container.Register<IPopupMenuBuilder, PopupMenuBuilder>();
            // AppServerHeaders builds its HeaderInfo in its constructor. As a singleton, every
            // request shares the header values captured when it is first resolved. Those values
            // include data from the IAppParamsProvider that is registered further down.
            container.Register<IAppServerHeaders, AppServerHeaders>(Scope.Singleton);
            container.Register<IBannerAdsManager, BannerAdsManager>(Scope.Singleton);
            container.Register<IPrerollLayerManager, PrerollLayerManager>(Scope.Singleton);
            container.Register<IAdsManager, AdsManager>(Scope.Singleton);
            container.Register<IAdsCustomParam, AdsCustomParam>();
            container.Register<Component.ILimitedFeaturePopup, Component.LimitedFeaturePopup>(Scope.Singleton);
            container.Register<Component.ILimitedSongQueuePopup, Component.LimitedSongQueuePopup>(Scope.Singleton);
            container.Register<IFlowNavigator, FlowNavigator>(Scope.Singleton);
            container.Register<IFlowFactory, FlowFactory>(Scope.Singleton);
            container.Register<ISingManager, SingManager>(Scope.Singleton);
            container.Register<IFlowNavigationHelper, FlowNavigationHelper>();
            container.Register<Filter.FilterListStorage>(Scope.Singleton);
            // The lambdas capture the setup arguments. Every resolution of IProductionBuild or
            // IAppParamsProvider therefore yields the exact objects the caller passed in, never
            // one built by the container.
            container.Register<IProductionBuild>(() => productionBuild, Scope.Singleton);
            container.Register<IAppParamsProvider>(() => appParams, Scope.Singleton);
            container.Register<Component.ICastDevicesPopup, Component.CastDevicesPopup>(Scope.Singleton);
            container.Register<Cast.ReconnectionManager>();

            // From here on, each controller-facing interface maps to its view class. None of these
            // registrations pass a scope, so the container's default lifetime applies.
            container.Register<Component.ITabMenuItem, Component.TabMenuItem>();
            container.Register<Controller.IPlayerView, View.PlayerView>();
            container.Register<Controller.IAboutView, View.AboutView>();
            container.Register<Controller.IAccountAndSettingsView, View.AccountAndSettingsView>();
            container.Register<ICommunicationAgreementView, SyviRen.Core.View.Login.CommunicationAgreementView>();
            container.Register<Controller.IAccountAndSettingsView, View.AccountAndSettingsView>();
            container.Register<Controller.ISearchView, View.SearchView>();
            container.Register<Controller.Login.ISplashView, View.Login.SplashView>();
            container.Register<Controller.ILogsSettingsView, View.LogsSettingsView>();
            container.Register<Controller.IHomeView, View.HomeView>();
            container.Register<IEulaAgreementView, SyviRen.Core.View.Login.EulaAgreementView>();
            container.Register<ILoginView, SyviRen.Core.View.Login.LoginView>();
            container.Register<Controller.ILegalDocumentView, View.LegalDocumentView>();
            container.Register<Controller.IDevSettingsView, View.DevSettingsView>();
            container.Register<Controller.IContactUsInfoView, SyviRen.Core.View.ContactUsInfoView>();
            container.Register<Controller.IAppSetupView, View.Login.AppSetupView>();
            container.Register<IFacebookLoginManager, FacebookLoginManager>();
            container.Register<Controller.ISubscriptionView, View.SubscriptionView>();
            container.Register<Controller.IArtistListView, View.ArtistListView>();
            container.Register<Controller.IBrowseView, View.BrowseView>();
            container.Register<Controller.IFavoriteSongsView, View.FavoriteSongsView>();
            container.Register<Controller.IMyHistoryView, View.MyHistoryView>();
            container.Register<Controller.IMyKaraokeView, View.MyKaraokeView>();
            container.Register<Controller.IPartyMixView, View.PartyMixView>();
            container.Register<Controller.IPurchasedSongsView, View.PurchasedSongsView>();
            container.Register<Controller.IListBaseView, View.ListBaseView>();
            container.Register<Controller.ISearchViewAllArtistView, View.SearchViewAllArtistView>();
            container.Register<Controller.ISearchViewAllSongView, View.SearchViewAllSongView>();
            container.Register<Controller.IProductRegistrationView, View.ProductRegistrationView>();
            container.Register<Controller.ICommunicationPreferencesView, View.CommunicationPreferencesView>();
            container.Register<Controller.IExternalLinkView, View.ExternalLinkView>();
            container.Register<IOnboardingView, SyviRen.Core.View.Login.OnboardingView>();
            container.Register<Controller.ICreateAccountSuggestionView, View.CreateAccountSuggestionView>();
            container.Register<Controller.ISubscribeSuggestionView, View.SubscribeSuggestionView>();

            // IsTablet is read once, during setup, so the menu choice is fixed for the life of the
            // container. Tablets get the tablet tab menu, plus a singleton box menu as the
            // contextual menu and its menu computer.
            if (DeviceUtils.IsTablet)
            {
                container.Register<Controller.ITabMenuView, View.TabMenuTabletView>();
                container.Register<IContextualMenu, Component.BoxMenu.BoxMenu>(Scope.Singleton);
                container.Register<Component.BoxMenu.IContextMenuComputer, Component.BoxMenu.ContextMenuComputer>(Scope.Singleton);
            }
            else
            {
                // Phones only get the phone tab menu. No IContextualMenu or IContextMenuComputer
                // is registered on this branch.
                container.Register<Controller.ITabMenuView, View.TabMenuPhoneView>();
            }
        }
    }
}
