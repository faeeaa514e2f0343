/*
 * Android application class that sets the app up when the process starts. OnCreate patches TLS on
 * pre-Lollipop devices, starts crash reporting and Facebook app events, and builds the dependency
 * container. It then registers services through SKFactorySetup, creates the notification channel,
 * initializes Marketing Cloud, and finally hands the container to AppCreator. It also registers
 * itself for activity lifecycle callbacks, undoing this in OnTerminate. When the system reports
 * memory pressure, it drops the image memory cache.
 */
using System;
using SyviRen.Android.CrashLog;
using SyviRen.Android.MarketingCloud;
using Cyrodor.UI.Core.API.Utils;

using Android.App;
using Android.Content;
using Android.Gms.Security;
using Android.OS;
using Android.Runtime;

using AndroidX.Annotations;

using Com.Facebook.Appevents;

using FFImageLoading;

using Cyrodor.UI.Android.API;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Logging;
using SyviRen.Core.Resources;
using SyviRen.Core.Navigation;
using SyviRen.Core.Setup;
using SyviRen.Core.Settings;
using Communication.Galaxie;
using Java.Lang;
using Javax.Net.Ssl;

namespace SyviRen.Android
{
	[Application(
		Icon = SKApplication.ICON_NAME,
		RoundIcon = SKApplication.ICON_NAME_ROUND,
		Logo = SKApplication.ICON_NAME,
		LargeHeap = true
	)]
	public class SKApplication : CyrodorApplication,
		Application.IActivityLifecycleCallbacks,
		Thread.IUncaughtExceptionHandler
	{
		public const string ICON_NAME = "@drawable/icon";
		public const string ICON_NAME_ROUND = "@drawable/icon_r";

		private readonly bool CATCH_UNCAUGHT_EXCEPTIONS;

		public SKApplication(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public override Cyrodor.UI.Core.API.ViewModel.Model CreateViewModel(string key, System.Type viewModelType)
		{
			// Always throws, since view models are not created through the application object.
			throw new System.InvalidOperationException("CreateViewModel on SKApplication should never be called. Investigate and Fix.");
		}

		public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
		{
		}

		public void OnActivityDestroyed(Activity activity)
		{
		}

		public void OnActivityPaused(Activity activity)
		{
		}

		public void OnActivityResumed(Activity activity)
		{
		}

		public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
		{
		}

		public void OnActivityStarted(Activity activity)
		{
		}

		public SimpleContainer Container { get; private set; }

		public void OnActivityStopped(Activity activity)
		{
		}

		public override void OnCreate()
		{
			base.OnCreate();

			// On pre-Lollipop devices, asks Google Play services to update the security provider
			// and creates a TLSv1.2 context. Failures are only printed, so startup continues.
			if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
			{
				try
				{
					// Google Play will install latest OpenSSL 
					ProviderInstaller.InstallIfNeeded(this);
					SSLContext sslContext = SSLContext.GetInstance("TLSv1.2");
					sslContext.Init(null, null, null);
					sslContext.CreateSSLEngine();
				}
				catch (Java.Lang.Exception e)
				{
					e.PrintStackTrace();
				}
			}

			AppCenterData.InitializeCrashManager(this);
			RegisterActivityLifecycleCallbacks(this);

			AppEventsLogger.ActivateApp(this);

			var containerOptions = new SimpleContainerOptions
			{
				AllowOverriding = true,
				ResolveUnregisteredConcreteTypes = true
			};

			Container = new SimpleContainer(containerOptions);

			var productionBuild = new Communication.Galaxie.ProductionBuild
			{
				IsProductionBuild = true
			};

			// The application context is registered as a singleton before SKFactorySetup runs.
			Container.Register(() => new AndroidApplicationContext(this), Scope.Singleton);
			global::VeldaVo.Discovery.DiscoveryService.InitDiscovery(this);
			// CreateAppParamsProvider runs here as an argument and sets AppType's brand. The brand
			// is therefore in place before Marketing Cloud is initialized below, where its module
			// builder reads it.
			SKFactorySetup.Setup(Container, productionBuild, CreateAppParamsProvider());

			// Notification channels exist only from Android O. The "karaoke_notification" id
			// created here is the one the Marketing Cloud channel provider returns.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
			{
				CreateNotificationChannel();
			}

			// Passes the application context, which the manager keeps in a static field and later
			// uses to build its config.
			MarketingCloudManagerAndroid.Initialize(Application.Context);

			if (CATCH_UNCAUGHT_EXCEPTIONS)
			{
				AndroidEnvironment.UnhandledExceptionRaiser += UnhandledExceptionHandler;
				Thread.DefaultUncaughtExceptionHandler = this;
			}
				
			// Runs last, after every registration above.
			SyviRen.Core.Setup.AppCreator.Init(Container);
		}

		private IAppParamsProvider CreateAppParamsProvider()
		{
			var isTablet = IsTablet();

			// DeviceModelLong joins manufacturer and model with a dash, so manufacturer A and
			// model B give "A-B".
			var appParamsProvider = new AppParamsProvider
			{
				IsTablet = isTablet,
				ApplicationVersion = PackageManager.GetPackageInfo(PackageName, 0).VersionName,
				DeviceLocaleLanguage = DeviceLocaleLanguage,
				DeviceLocaleCountry = DeviceLocaleCountry,
				DeviceManufacturer = Build.Manufacturer,
				DeviceModel = Build.Model,
				DeviceModelLong = $"{Build.Manufacturer}-{Build.Model}",
				LanguageCode = Strings.LanguageCode,
				OsVersion = Build.VERSION.Release
			};

			// The is_tablet boolean resource decides both the OS type string and the platform
			// type.
			appParamsProvider.OsType = isTablet ? "Android_Tablet" : "Android";
			appParamsProvider.OsName = "Android";
			appParamsProvider.PlatformType = isTablet ? PlatformType.AndroidTablet : PlatformType.Android;
			appParamsProvider.Product = SKProduct.KARAOKE.ToString();
			appParamsProvider.Timeout = 10000;
			appParamsProvider.AppBrand = AppBrand.Cyrodor;

			appParamsProvider.ClientApp = ClientApp.KARAOKE_MOBILE.ToString();

			// Publishes the brand globally. The Marketing Cloud builder picks its application id,
			// token and icon from it.
			AppType.SetBrand(appParamsProvider.AppBrand);

			return appParamsProvider;
		}

		private string DeviceLocaleCountry => Resources.Configuration.Locale.Country;

		private string DeviceLocaleLanguage => Resources.Configuration.Locale.Language;

		private bool IsTablet() => Resources.GetBoolean(Resource.Boolean.is_tablet);

		public override void OnTerminate()
		{
			base.OnTerminate();

			UnregisterActivityLifecycleCallbacks(this);
		}

		public override void OnTrimMemory(TrimMemory level)
		{
			// Clears the cache when the level is Complete or higher. On Jelly Bean and later, it
			// also clears from RunningCritical up to, but not including, UiHidden. For example,
			// RunningCritical and Complete clear it, while UiHidden, Background and Moderate do
			// not.
			if (level >= TrimMemory.Complete)
			{
				ClearCacheMemory();
			}
			else if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBean
				&& level >= TrimMemory.RunningCritical
				&& level < TrimMemory.UiHidden)
			{
				ClearCacheMemory();
			}

			base.OnTrimMemory(level);
		}

		public void UncaughtException(Thread thread, Throwable ex)
		{
		}

		protected override void OnEnterBackground()
		{
			Logs.Debug("GalaxieApplication.OnEnterBackground", "sk_ui");
		}

		protected override void OnEnterForeground()
		{
			Logs.Debug("GalaxieApplication.OnEnterForeground", "sk_ui");
		}

		private void ClearCacheMemory()
		{
			ImageService.Instance.InvalidateMemoryCache();
			
			// Runs after the image cache is invalidated, so the cache's released entries can be
			// reclaimed in this forced collection of all generations.
			GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
		}

		private void UnhandledExceptionHandler(object sender, RaiseThrowableEventArgs e)
		{
		}

		[RequiresApi(Value = (int)BuildVersionCodes.O)]
		void CreateNotificationChannel()
		{
			var channelName = Strings.Notifications;

			// A low-importance channel whose name is the localized Strings.Notifications text.
			NotificationChannel channel =
				new NotificationChannel("karaoke_notification", channelName,
					NotificationImportance.Low);
			
			(GetSystemService(NotificationService) as NotificationManager)
				?.CreateNotificationChannel(channel);
		}

		private AndroidApplicationContext AndroidApplicationContext()
			=> new AndroidApplicationContext(this);
	}
}
