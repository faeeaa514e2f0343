/*
 * Supplies Android-specific device, locale and platform values to the shared AppCreator base and
 * fills in its initialization hooks for this platform. Several members read the Application
 * property, so it must be assigned before ApplicationVersion, InitCultureOnUI or IsTablet are
 * used. InitAndroidScreenSide is not one of the overridden hooks. It must be called with an
 * activity to record the screen's dp dimensions in DefaultStyles.
 */
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Communication.Galaxie;
using SyviRen.Video.UI;
using SyviRen.UI.Core.API;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Android.API.Component.Factory;
using Cyrodor.UI.Android.API.Implementation.Factory;
using Cyrodor.UI.Android.API.Utils.Factory;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Service;
using Logger = SyviRen.UI.Core.API.Logger;
using Manifest = Android.Manifest;
using Cyrodor.UI.Android.API;

namespace SyviRen.Android
{
    using global::Android.Util;

    using Cyrodor.Chromecast.Android.API.Factory;
    using Cyrodor.UI.Android.API.Utils;
    using BeldeFen.Android;
    using Cyrodor.UI.Core.API.Utils;

    public class AppCreatorAndroid : AppCreator
    {
        public override string ApplicationVersion => Application.PackageManager.GetPackageInfo(Application.PackageName, 0).VersionName;

        public override string DeviceManufacturer => global::Android.OS.Build.Manufacturer;

        /// <summary>
        /// Joins manufacturer and model with a hyphen, so the value reads as "manufacturer-model".
        /// </summary>
        public override string DeviceModel => global::Android.OS.Build.Manufacturer + "-" + global::Android.OS.Build.Model;

        public override string LanguageCode => Strings.LanguageCode;

        public override string OsName => "Android";

        /// <summary>
        /// Tablet detection here comes from DeviceUtils, not from the IsTablet override below,
        /// which reads a resource flag.
        /// </summary>
        public override string OsType => DeviceUtils.IsTablet ? "Android_Tablet" : "Android";

        public override string OsVersion => global::Android.OS.Build.VERSION.Release;

        public override PlatformType PlatformType => DeviceUtils.IsTablet ? PlatformType.ANDROID_TAB : PlatformType.ANDROID_PHONE;

        public override string Product => SKProduct.KaraokarProduct2.ToString();

        public SKApplication Application { get; set; }

        public override string DeviceLocaleCountry { get; set; }

        public override string DeviceLocaleLanguage { get; set; }

        /// <summary>
        /// GetRealMetrics reports the full physical display, including system bars. The pixel sizes
        /// are converted to density-independent pixels by dividing by Density and rounding. For
        /// example, 1080 by 2400 pixels at density 2.75 gives 392.7 and 872.7, which round to 393
        /// and 873. The shorter side is then 393 and the longer 873, whatever the orientation.
        /// </summary>
        public void InitAndroidScreenSide(Activity activity)
        {
            var displayMetrics = new DisplayMetrics();
            activity.WindowManager.DefaultDisplay.GetRealMetrics(displayMetrics);

            int widthInDp = (int)System.Math.Round(displayMetrics.WidthPixels / displayMetrics.Density);
            int heightInDp = (int)System.Math.Round(displayMetrics.HeightPixels / displayMetrics.Density);

            DefaultStyles.ScreenShorterSide = System.Math.Min(widthInDp, heightInDp);
            DefaultStyles.ScreenLongerSide = System.Math.Max(widthInDp, heightInDp);
        }

        protected override void InitComponentImplementor(IContainer container)
        {
            ComponentImplementorFactory.Instance = new ComponentImplementorFactoryImp(container);
        }

        protected override void InitCultureOnUI(IContainer container)
        {
            try
            {
                // Uses only the language part of the current locale, so a regional variant maps to
                // the neutral culture for that language.
                Strings.Culture = new CultureInfo(Application.Resources.Configuration.Locale.Language);
            }
            catch (CultureNotFoundException)
            {
                // A language that .NET does not recognise falls back to English instead of failing
                // startup.
                Strings.Culture = new CultureInfo("en");
            }
        }

        protected override void InitDefaultStyles(IContainer container)
        {
        }

        protected override void InitKaraokeOverrideFactory(IContainer container)
        {
        }

        protected override void InitCyrodorFactory(IContainer container)
        {
            SKFactorySetup.Setup(container);
            PaymentFactorySetup.Setup(container);
            ChromecastFactorySetup.Setup(container);
        }

        protected override bool IsTablet()
        {
            // Reads a boolean resource, which Android resolves from the current device
            // configuration.
            return Application.Resources.GetBoolean(Resource.Boolean.is_tablet);
        }
    }
}
