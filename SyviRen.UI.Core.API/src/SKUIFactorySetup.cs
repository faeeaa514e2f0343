/*
 * Registers the UI layer's services, managers, views and navigation types with the dependency
 * container, mapping each interface to the implementation it resolves to. Some registrations pass
 * Scope.Singleton and the rest use the container's default scope. Every view in the view block is
 * registered as a singleton. DeviceUtils.IsTablet is read once, when Initialize runs, and decides
 * which tab menu view is registered; only on tablets are the box-style contextual menu and its
 * computer registered.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.DeepLink;
using SyviRen.UI.Core.API.Facebook;
using SyviRen.UI.Core.API.View;
using SyviRen.UI.Core.API.View.Login;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.Implementation;
using Cyrodor.UI.Core.API.Component;
using SyviRen.UI.Core.API.Component.BoxMenu;
using SyviRen.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Rating;
using SyviRen.UI.Core.Implementation.Ads;
using SyviRen.UI.Core.API.Ads;
using SyviRen.UI.Core.API.Navigation;
using Communication.AppServer;
using Cyrodor.UI.Core.Implementation.Component;

namespace SyviRen.UI.Core.API
{
    public static class SKUIFactorySetup
	{
		public static void Initialize(IContainer container)
		{
			container.Register<IAlertMessage, AlertMessage>();
			container.Register<IControllerCreationDelegate, SKControllerCreator>();
			// Concrete types such as AppRatingSettings, AppSettings, SKUI and FilterListStorage
			// are registered under their own type, so consumers ask for the class itself rather
			// than an interface.
			container.Register<AppRatingSettings>();
			container.Register<IAppRatingManager, AppRatingManager>();
			container.Register<ISKCoreInitializer, SKCoreInitializer>();
			container.Register<AppSettings>();
			container.Register<SKUI>();
			// Scope is set per registration: helpers and builders like this one are passed
			// Scope.Singleton, while neighbours such as IMenuService take the container's default.
			container.Register<IContextualMenuHelper, ContextualMenuHelper>(Scope.Singleton);
			container.Register<IMenuService, MenuService>();
			container.Register<IContextualMenuViewBuilder, ContextualMenuViewBuilder>(Scope.Singleton);
			container.Register<IDeepLinkManager, DeepLinkManager>();
			container.Register<IDeepLinker, DeepLinker>();
			container.Register<IPopupMenuBuilder, PopupMenuBuilder>(Scope.Singleton);
			container.Register<IAppServerHeaders, AppServerHeaders>();
			container.Register<IBannerAdsManager, BannerAdsManager>();
			container.Register<IPrerollLayerManager, PrerollLayerManager>();
			container.Register<IAdsManager, AdsManager>();
			// The ads custom parameters are a singleton, so every ads consumer that resolves
			// IAdsCustomParam receives the same instance.
			container.Register<IAdsCustomParam, AdsCustomParam>(Scope.Singleton);
			container.Register<ILimitedFeaturePopup, LimitedFeaturePopup>();
			container.Register<ILimitedSongQueuePopup, LimitedSongQueuePopup>();
			container.Register<IFlowNavigator, FlowNavigator>();
			container.Register<IFlowFactory, FlowFactory>();
			container.Register<ISingManager, SingManager>();
			container.Register<IFlowNavigationHelper, FlowNavigationHelper>(Scope.Singleton);
			container.Register<FilterListStorage>();
			container.Register<ITabMenuItem, TabMenuItem>(Scope.Singleton);

			// Controllers
			container.Register<IPlayerView, PlayerView>(Scope.Singleton);
			// Each view below is a singleton, so resolving the same view interface twice returns
			// one instance with its element tree.
			container.Register<IAboutView, AboutView>(Scope.Singleton);
			container.Register<IAccountAndSettingsView, AccountAndSettingsView>(Scope.Singleton);
			container.Register<ICommunicationAgreementView, CommunicationAgreementView>(Scope.Singleton);
			container.Register<IAccountAndSettingsView, AccountAndSettingsView>(Scope.Singleton);
			container.Register<ISearchView, SearchView>(Scope.Singleton);
			container.Register<ISplashView, SplashView>(Scope.Singleton);
			container.Register<ILogsSettingsView, LogsSettingsView>(Scope.Singleton);
			container.Register<IHomeView, HomeView>(Scope.Singleton);
			container.Register<IEulaAgreementView, EulaAgreementView>(Scope.Singleton);
			container.Register<ILoginView, LoginView>(Scope.Singleton);
			container.Register<ILegalDocumentView, LegalDocumentView>(Scope.Singleton);
			container.Register<IDevSettingsView, DevSettingsView>(Scope.Singleton);
			container.Register<IContactUsInfoView, ContactUsInfoView>(Scope.Singleton);
			container.Register<IAppSetupView, AppSetupView>(Scope.Singleton);
			// The Facebook login manager sits among the views and, like them, is a singleton.
			container.Register<IFacebookLoginManager, FacebookLoginManager>(Scope.Singleton);
			container.Register<ISubscriptionView, SubscriptionView>(Scope.Singleton);
			container.Register<IArtistListView, ArtistListView>(Scope.Singleton);
			container.Register<IBrowseView, BrowseView>(Scope.Singleton);
			container.Register<IFavoriteSongsView, FavoriteSongsView>(Scope.Singleton);
			container.Register<IMyHistoryView, MyHistoryView>(Scope.Singleton);
			container.Register<IMyKaraokeView, MyKaraokeView>(Scope.Singleton);
			container.Register<IPartyMixView, PartyMixView>(Scope.Singleton);
			container.Register<IPurchasedSongsView, PurchasedSongsView>(Scope.Singleton);
			container.Register<IListBaseView, ListBaseView>(Scope.Singleton);
			container.Register<ISearchViewAllArtistView, SearchViewAllArtistView>(Scope.Singleton);
			container.Register<ISearchViewAllSongView, SearchViewAllSongView>(Scope.Singleton);
			container.Register<IProductRegistrationView, ProductRegistrationView>(Scope.Singleton);
			container.Register<ICommunicationPreferencesView, CommunicationPreferencesView>(Scope.Singleton);
			container.Register<IExternalLinkView, ExternalLinkView>(Scope.Singleton);
			container.Register<IOnboardingView, OnboardingView>(Scope.Singleton);
			container.Register<ICreateAccountSuggestionView, CreateAccountSuggestionView>(Scope.Singleton);
			container.Register<ISubscribeSuggestionView, SubscribeSuggestionView>(Scope.Singleton);

			// The check runs once, at registration time, so the chosen tab menu view holds for the
			// whole container. Phones get no IContextualMenu or IContextMenuComputer registration
			// from this method.
			if (DeviceUtils.IsTablet)
			{
                container.Register<ITabMenuView, TabMenuTabletView>(Scope.Singleton);
                container.Register<IContextualMenu, BoxMenu>();
                container.Register<IContextMenuComputer, ContextMenuComputer>();
            }
			else
			{
				// Phones use the phone tab menu layout, still as a singleton.
				container.Register<ITabMenuView, TabMenuPhoneView>(Scope.Singleton);
			}

		}
    }
}
