/*
 * An abstract base that platform-specific subclasses complete by supplying device, OS, locale and
 * brand values plus the initialization hooks. Init fills a dependency container in a fixed order:
 * subclass hooks, shared factory setups, style defaults, then the global ServiceLocator.
 * InitChromecast and CreateNavigationUI resolve services through ServiceLocator, so both need Init
 * to have run first. CreateNavigationUI builds the window layers and wires the navigation
 * controller, logging each page change.
 */
using System;
using Communication;
using Communication.Galaxie;
using SyviRen.Core.API;
using SyviRen.Core.Setup;
using SyviRen.Core.Setup.Override;
using SyviRen.UI.Core.API;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Component.NavigationController;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API
{
	public abstract class AppCreator : IAppParamsProvider
	{
		private IServiceProvider serviceProvider;

		public long Timeout => 10000;

		public abstract string ApplicationVersion { get; }

		public AppBrand AppBrand { get; set; }

		public abstract string DeviceManufacturer { get; }

		public abstract string DeviceModel { get; }

		public abstract string LanguageCode { get; }

		public string ClientApp { get; set; }

		public abstract string OsName { get; }

		public abstract string OsType { get; }

		public abstract string OsVersion { get; }

		public abstract PlatformType PlatformType { get; }

		public abstract string Product { get; }

		public abstract string DeviceLocaleCountry { get; set; }

		public abstract string DeviceLocaleLanguage { get; set; }

		public SKUI SKUI { get; private set; }

		protected abstract void InitComponentImplementor(IContainer container);

		/// <summary>
		/// Method called to initialize culture on UI.
		/// </summary>
		protected abstract void InitCultureOnUI(IContainer container);

		protected abstract void InitDefaultStyles(IContainer container);

		protected abstract void InitCyrodorFactory(IContainer container);

		protected abstract void InitKaraokeOverrideFactory(IContainer container);

		protected abstract bool IsTablet();

		public virtual void Destroy()
		{
		}

		/// <summary>
		/// AppBrand must be set before calling, because Init passes it to AppType.SetBrand. The
		/// component implementor and this creator's own services are registered before anything
		/// else.
		/// </summary>
		public void Init(IContainer container)
		{
			InitComponentImplementor(container);
			InitAppCreatorServices(container);
			AppType.SetBrand(AppBrand);

			InitCultureOnUI(container);
			DeviceUtils.InitIsTablet(IsTablet());
			// ToDevicePlatform throws for any PlatformType it does not list, so Init stops here
			// for such a value.
			DeviceUtils.InitPlatform(ToDevicePlatform(PlatformType));

			Communication.FactorySetup.Setup(container);
			global::SyviRen.Core.Setup.FactorySetup.Setup(container);
			InitCyrodorFactory(container);

			global::SyviRen.UI.Core.API.SKUIFactorySetup.Initialize(container);
			InitKaraokeOverrideFactory(container);
			InitDefaultStyles(container);
			serviceProvider = container;

			// The explicit cast throws InvalidCastException if the container does not implement
			// IMyServiceProvider.
			ServiceLocator.SetServiceProvider((IMyServiceProvider)container);
			DefaultStyles.Apply();

			// The returned manager is discarded; the call is made only so the container resolves
			// it.
			container.GetService<global::SyviRen.Core.Implementation.MarketingCloud.MarketingCloudManager>();
			// SKUI is resolved from the container and initialized last, after all factories and
			// styles are registered.
			container.GetService<SKUI>().Initialize(container);
		}

		public void InitChromecast(bool isProductionBuild)
		{
			string appid;
			// Bluena uses the brand A identifiers; every other brand falls to brand B. The build
			// flag then picks the production or development value.
			if (AppBrand == AppBrand.Bluena)
			{
				appid = isProductionBuild ? "CHROMECAST_APP_ID_BRAND_A_PROD" : "CHROMECAST_APP_ID_BRAND_A_DEV";
			}
			else
			{
				appid = isProductionBuild ? "CHROMECAST_APP_ID_BRAND_B_PROD" : "CHROMECAST_APP_ID_BRAND_B_DEV";
			}
			ServiceLocator.GetService<global::Cyrodor.Chromecast.Core.API.Context.IChromecastContext>().AppId = appid;
		}

		public ICyrodorNavigationController CreateNavigationUI()
		{
			ILayerColors colors = LayerColors.GetInstance();

			ILayerService layerService = ServiceLocator.GetService<ILayerService>();
			layerService.Reset();
			layerService.SetMainLayout(new MainLayerLayout(), new UIForegroundWindow { BackgroundColor = colors.MainLayoutBackground });
			layerService.MainWindow.BackgroundColor = colors.MainWindowBackground;
			layerService.AddLayer("overlay_layer", new UIForegroundWindow { HideStatusBar = false, BackgroundColor = colors.OverlayBackground });
			layerService.AddLayer("player_layer", new UIForegroundWindow { HideStatusBar = true, BackgroundColor = colors.PlayerBackground });
			layerService.AddLayer("CustomDialogLayerKey", new UIForegroundWindow { HideStatusBar = false, BackgroundColor = Values.Colors.BlackAlpha60 });
			// The status bar is hidden over the context menu only when Init recorded the platform
			// as Android.
			layerService.AddLayer("context_menu_layer", new UIForegroundWindow { HideStatusBar = DeviceUtils.Platform == Platform.Android, BackgroundColor = colors.ContextMenuBackground });
			layerService.AddLayer("preroll_layer", new UIForegroundWindow { HideStatusBar = false, BackgroundColor = colors.PrerollBackground });

			// The contextual menu draws into the layer just added under the same key; the cast
			// assumes that layer is an IUIElementContainer.
			ServiceLocator.GetService<IContextualMenu>().MenuCanvas = (IUIElementContainer)layerService.GetLayer("context_menu_layer");

			// Configure static NavigationController class.
			AnimationSettings.TransitionDurationMS = 350;
			AnimationSettings.TransitionInterpolator = AnimationEasing.FastOutSlowIn;

			ILogEvents logEvents = ServiceLocator.GetService<ILogEvents>();

			// create a NavigationController with MainWindow containing MainLayerLayout
			ICyrodorNavigationController NavigationController = ServiceLocator.GetService<ICyrodorNavigationController>();

			// The controller's view container and header come from the main layout installed
			// above.
			NavigationController.ViewContainer = layerService.MainLayerLayout.ViewContainer;
			NavigationController.Header = layerService.MainLayerLayout.Header;

			//Logging implementation!
			NavigationController.OnNavigate += (object sender, OnNavigationEventArgs args) =>
			{
				// FromController is null on a navigation with no source page, which leaves PageId
				// null; NavigationInfo is null when the destination is not an ISKController.
				logEvents.MakePageNavigationLogEvent(new NavigationEvent
				{
					PageId = args.FromController?.PageID,
					DestinationPageId = args.ToController.PageID,
					NavigationEventOption = (args.ToController as ISKController)?.NavigationInfo,
					TotalUptime = args.FromControllerDisplayTime
				});
			};

			// The same controller becomes CommandManager's default and is also returned to the
			// caller.
			CommandManager.SetDefaultNavigationController(NavigationController);
			return NavigationController;
		}

		protected void InitAppCreatorServices(IContainer container)
		{
			// The factory returns this instance, so every IAppParamsProvider resolved from the
			// container is this creator.
			container.Register<IAppParamsProvider>(() => this, Scope.Singleton);
			container.Register<global::Communication.Galaxie.Request.Parameters.IServerConfig, Implementation.SKServerConfig>(Scope.Singleton);
		}

		/// <summary>
		/// Maps a PlatformType to the platform family; for example, BluenaBrowser falls into the
		/// IOS case alongside the two iOS types.
		/// </summary>
		private Platform ToDevicePlatform(PlatformType platform)
		{
			switch (platform)
			{
				case PlatformType.BluenaAndroid:
				case PlatformType.SingingAndroid:
					return Platform.Android;
				case PlatformType.BluenaBrowser:
				case PlatformType.BluenaIOS:
				case PlatformType.SingingIOS:
					return Platform.IOS;
				default:
					// Any value not listed above, including one added to PlatformType later,
					// throws here rather than picking a default.
					throw new ArgumentOutOfRangeException(nameof(platform), platform, null);
			}
		}
	}
}
