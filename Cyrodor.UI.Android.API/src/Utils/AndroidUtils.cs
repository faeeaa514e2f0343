/*
 * Extension helpers that scale values by the display density and test screen orientation. The
 * density is read again on each call, using the system resources when there is no application
 * context yet.
 */
using System;

namespace Cyrodor.UI.Android.API.Utils
{
    /// <summary>
    /// Converts between density-independent pixels (dp) and screen pixels with the density of the
    /// application's display.
    /// </summary>
    public static class AndroidUtils
    {
        private static global::Android.Util.DisplayMetrics DisplayMetrics =>
            (global::Android.App.Application.Context?.Resources ?? global::Android.Content.Res.Resources.System).DisplayMetrics;

        public static bool IsPortrait(global::Android.Content.Res.Configuration configuration)
        {
            // Any orientation other than Landscape, including undefined, counts as portrait.
            return configuration.Orientation != global::Android.Content.Res.Orientation.Landscape;
        }

        public static float ConvertDpToPixels(this float dp)
        {
            // Example: at density 2.0, 12 dp gives 24 pixels; ConvertPixelsToDp divides by the
            // same factor.
            return dp * DisplayMetrics.Density;
        }

        public static float ConvertDpToPixels(this int dp)
        {
            return ConvertDpToPixels((float) dp);
        }

        public static float ConvertPixelsToDp(this float pixels)
        {
            return pixels / DisplayMetrics.Density;
        }

        public static float ConvertPixelsToDp(this int pixels)
        {
            return ConvertPixelsToDp((float) pixels);
        }
    }
}
