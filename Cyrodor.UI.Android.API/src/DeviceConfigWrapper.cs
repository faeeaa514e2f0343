/*
 * Computes the screen size in density-independent units from the app's display metrics and orients
 * it by the configuration: in portrait the larger side becomes the height, otherwise it becomes
 * the width. For example, 1080×2340 pixels at density 2.75 gives 393×851, so portrait yields width
 * 393 and height 851, and landscape yields width 851 and height 393.
 */
using Android.Content.Res;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API;
using System;

namespace Cyrodor.UI.Android.API {
    public sealed class DeviceConfigWrapper : DeviceConfig {
        public override DeviceOrientation Orientation { get; }
        public override int ScreenHeight { get; }
        public override int ScreenWidth { get; }

        public DeviceConfigWrapper(Resources appResources) {
            if (appResources == null) throw new ArgumentNullException(nameof(appResources));

            var displayMetrics = appResources.DisplayMetrics;
            var width = (int) Math.Round(displayMetrics.WidthPixels / displayMetrics.Density);
            var height = (int) Math.Round(displayMetrics.HeightPixels / displayMetrics.Density);

            if (AndroidUtils.IsPortrait(appResources.Configuration)) {
                ScreenHeight = Math.Max(width, height);
                ScreenWidth = Math.Min(width, height);
                Orientation = DeviceOrientation.Portrait;
            }
            else {
                ScreenHeight = Math.Min(width, height);
                ScreenWidth = Math.Max(width, height);
                Orientation = DeviceOrientation.Landscape;
            }
        }
    }
}
