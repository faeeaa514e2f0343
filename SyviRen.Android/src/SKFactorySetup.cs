/*
 * Registers the Android implementations of core services and UI components in the container, after
 * installing the component factory, setting the string culture and running the shared UI setup.
 * SKApplication.OnCreate calls it only after registering AndroidApplicationContext, because each
 * component lambda below resolves that context whenever a component is built, not when it is
 * registered.
 */
using System.Globalization;

using Android.App;

using SyviRen.Android.Component;
using SyviRen.Android.Facebook;
using SyviRen.Android.Ads;
using SyviRen.Android.Firebase;
using SyviRen.Android.MarketingCloud;

using Communication.Galaxie;

using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Android.API.Component.Factory;
using Cyrodor.UI.Core.API.Factory;
using SyviRen.Core.Resources;
using SyviRen.Core.Ads;
using SyviRen.Core.API.Firebase;
using SyviRen.Core;
using SyviRen.Core.Component;
using SyviRen.Core.Setup;
using SyviRen.Core.Cast;
using SyviRen.Core.Navigation;
using SyviRen.Core.MarketingCloud;
using SyviRen.Core.Facebook;
using SyviRen.Core.Values;

namespace SyviRen.Android
{
	public static class SKFactorySetup
	{
		public static void Setup(IContainer container, IProductionBuild productionBuild, IAppParamsProvider appParams)
		{
			// The factory is set before the UI setup so anything registering components there
			// finds an instance.
			ComponentImplementorFactory.Instance = new ComponentImplementorFactoryImp(container);

			// Culture is set before UI setup so string lookups during it use the device language.
			InitCulture();

			SKUIFactorySetup.Setup(container, productionBuild, appParams);

			// Single instances are shared app-wide; transient types get a new object per resolve.
			container.Register<ICommandManager, CommandManagerAndroid>(Scope.Singleton);
			container.Register<IMarketingCloudUtils, MarketingCloudUtilsAndroid>(Scope.Singleton);
			// Transient means each resolve gets its own AndroidFacebookManager with its own
			// delegate list, so a delegate added to one instance is never notified by another.
			container.Register<IFacebookManager, AndroidFacebookManager>(Scope.Transient);
			container.Register<ISectionSongPropertyImp, SectionSongImp>(Scope.Transient);
			container.Register<ISectionImagePropertyImp, SectionImageImp>(Scope.Transient);
			container.Register<ITransactionCleaner, EmptyTransactionCleaner>(Scope.Transient);
			container.Register<IAppIdentifier, AppIdentifierAndroid>(Scope.Singleton);
			container.Register<IBannerAdPropertyImp, BannerAdAndroid>(Scope.Transient);
			container.Register<IImaManager, ImaManagerAndroid>(Scope.Singleton);
			container.Register<ILocalNetworkAvailability, LocalNetworkAvailability>(Scope.Singleton);
			container.Register<IAdsConsentManager, AdsConsentManagerAndroid>(Scope.Singleton);
			container.Register<IFirebaseLogEventLogger, FirebaseLogEventLoggerAndroid>(Scope.Singleton);

			// UI Component implementors
			ComponentImplementorFactory.Instance.AddComponent(typeof(SectionSongElement), info => new SectionSongAndroid(container.GetService<AndroidApplicationContext>()));
			// The info argument is ignored; every implementor is built only from the shared
			// application context.
			ComponentImplementorFactory.Instance.AddComponent(typeof(SectionImageElement), info => new SectionImageAndroid(container.GetService<AndroidApplicationContext>()));
			ComponentImplementorFactory.Instance.AddComponent(typeof(SectionTitleElement), info => new SectionTitleAndroid(container.GetService<AndroidApplicationContext>()));
			
			// Runs after every registration, so the styles are applied once the whole setup is in
			// place.
			DefaultStyles.Apply();

		}
		
		private static void InitCulture()
		{
			// Only the locale's language is read, so a locale of "fr" with country "CA" gives the
			// neutral "fr" culture and no regional variant.
			try
			{
				// An unknown language code throws CultureNotFoundException and falls back to
				// English.
				Strings.Culture = new CultureInfo(Application.Context.Resources.Configuration.Locale.Language);
			}
			catch (CultureNotFoundException)
			{
				// "en" is a built-in neutral culture, so this fallback cannot raise the same
				// exception.
				Strings.Culture = new CultureInfo("en");
			}
		}
	}
}
