/*
 * Produces a blurred, saturation-adjusted, alpha-scaled bitmap according to BgConfig. There are
 * three stages: an optional upscale of small images, an optional blur, and a color-matrix filter.
 * After each stage, the previous intermediate bitmap is recycled unless it is the caller's
 * original or the very bitmap the stage returned. The caller's original is never recycled here. On
 * any exception the error is logged, the current intermediate is freed, and null is returned.
 */
using Android.Graphics;
using Android.Renderscripts;
using System;
using Cyrodor.UI.Core.API.Logging;

namespace Cyrodor.UI.Android.API.Utils
{
    public class BlurUtils
    {
        public static Bitmap BlurBitmap(BgConfig bgConfig, Bitmap original)
        {
            Bitmap bgbitmap = null;

            try
            {
                bgbitmap = original;
                if (bgConfig.UseSmallCache)
                {
                    if (bgConfig.SmallCacheMinRes > 0)
                    {
                        // Scale image to small while keeping aspect ratio and ensuring that the small
                        // becomes at least our config resolution.
                        var maxSideLength = Math.Max(bgbitmap.Width, bgbitmap.Height);
                        // Only images whose longest side is below SmallCacheMinRes are scaled, and
                        // they are scaled up.
                        if (maxSideLength < bgConfig.SmallCacheMinRes)
                        {
                            // Example: for a 100x50 image and a minimum of 400, the factor is 4,
                            // giving 400x200.
                            var scaleFactor = ((float)bgConfig.SmallCacheMinRes / (float)maxSideLength);
                            var scaledWidth = (int)Math.Round((double)(bgbitmap.Width * scaleFactor));
                            var scaledHeight = (int)Math.Round((double)(bgbitmap.Height * scaleFactor));

                            var tmpBgBitmap = Bitmap.CreateScaledBitmap(bgbitmap, scaledWidth, scaledHeight, true);
                            if (bgbitmap != original && bgbitmap != tmpBgBitmap)
                            {
                                bgbitmap.Recycle();
                                bgbitmap.Dispose();
                            }

                            bgbitmap = tmpBgBitmap;
                        }
                    }
                }

                if (bgConfig.BlurRadius > 0)
                {
                    var renderScript = bgConfig.RenderScript;
                    // Uses RenderScript when the config supplies one; otherwise it uses the other
                    // BitmapUtils.Blur overload with Argb8888 output.
                    var blurredBgbitmap = renderScript != null ? BitmapUtils.Blur(renderScript, bgbitmap, bgConfig.BlurRadius) : BitmapUtils.Blur(bgbitmap, bgConfig.BlurRadius, Bitmap.Config.Argb8888);

                    if (bgbitmap != original && bgbitmap != blurredBgbitmap)
                    {
                        bgbitmap.Recycle();
                        bgbitmap.Dispose();
                    }

                    bgbitmap = blurredBgbitmap;
                }

                var saturationMatrix = new ColorMatrix();
                saturationMatrix.SetSaturation(bgConfig.Saturation);
                var alphaCmatrix = new ColorMatrix();
                // Scales only the alpha channel by Alpha; red, green and blue keep a factor of 1.
                alphaCmatrix.SetScale(1f, 1f, 1f, bgConfig.Alpha);

                // PostConcat makes the combined matrix apply saturation first and then the alpha
                // scale.
                saturationMatrix.PostConcat(alphaCmatrix);
                var filter = new ColorMatrixColorFilter(saturationMatrix);
                var filteredBitmap = BitmapUtils.ApplyColorFilter(bgbitmap, filter);

                if (bgbitmap != original && bgbitmap != filteredBitmap)
                {
                    bgbitmap.Recycle();
                    bgbitmap.Dispose();
                }
                bgbitmap = filteredBitmap;

                return bgbitmap;

            }
            catch (Exception e)
            {
                Logs.Error(e.ToString(), "cyrodor_ui_android");

                try
                {
                    // The original is left alone even on failure.
                    if (bgbitmap != null && bgbitmap != original)
                    {
                        bgbitmap.Recycle();
                        bgbitmap.Dispose();
                    }
                }
                catch (Exception)
                {
                    // Nothing more we can do.
                }

                return null;

            }
        }

        /// <summary>
        /// Reports only the config flag; it does not check whether RenderScript is actually
        /// available.
        /// </summary>
        public static bool CanBlurWithRenderScript(BgConfig bgConfig)
        {
            return bgConfig.RenderScriptBlurEnabled;
        }
    }
}
