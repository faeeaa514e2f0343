/*
 * Static bitmap helpers: a separable box blur done pixel by pixel in managed code, and a colour
 * filter applied by drawing the source onto a new canvas. Both return a new bitmap and leave the
 * source untouched.
 */
using System;
using global::Android.Graphics;
using global::Android.Renderscripts;

namespace Cyrodor.UI.Android.API.Utils
{
    /// <summary>
    /// Bitmap filters: a box blur (the RenderScript variant runs the same blur) and a colour filter
    /// applied into a new bitmap.
    /// </summary>
    public static class BitmapUtils
    {
        public static Bitmap Blur(RenderScript renderScript, Bitmap source, int radius)
        {
            return Blur(source, radius, Bitmap.Config.Argb8888);
        }

        public static Bitmap Blur(Bitmap source, int radius, Bitmap.Config config)
        {
            var result = Bitmap.CreateBitmap(source.Width, source.Height, config);
            // Holds the horizontal pass in row-major order, so the vertical pass reads from it
            // rather than from the source.
            var temp = new int[source.Width * source.Height];
            // Horizontal then vertical pass of a box of 2 * radius + 1 pixels, edges clamped.
            for (var y = 0; y < source.Height; y++)
            {
                for (var x = 0; x < source.Width; x++)
                {
                    temp[y * source.Width + x] = Average(radius, i => source.GetPixel(Clamp(x + i, source.Width), y));
                }
            }
            for (var y = 0; y < source.Height; y++)
            {
                for (var x = 0; x < source.Width; x++)
                {
                    result.SetPixel(x, y, Average(radius, i => temp[Clamp(y + i, source.Height) * source.Width + x]));
                }
            }
            return result;
        }

        public static Bitmap ApplyColorFilter(Bitmap source, ColorFilter filter)
        {
            var result = Bitmap.CreateBitmap(source.Width, source.Height, Bitmap.Config.Argb8888);
            var canvas = new Canvas(result);
            canvas.DrawBitmap(source, 0, 0, new Paint { ColorFilter = filter });
            return result;
        }

        private static int Clamp(int value, int size)
        {
            // Example: with width 5 and radius 2, x = 0 samples indices 0, 0, 0, 1, 2, so edge
            // pixels count several times.
            return Math.Max(0, Math.Min(size - 1, value));
        }

        private static int Average(int radius, Func<int, int> pixelAt)
        {
            // Each channel is summed separately over 2 * radius + 1 samples and divided with
            // integer truncation; radius 0 returns the centre pixel unchanged.
            int a = 0, r = 0, g = 0, b = 0, count = 2 * radius + 1;
            for (var i = -radius; i <= radius; i++)
            {
                var c = pixelAt(i);
                // Shifting and then masking with 255 keeps each channel in 0 to 255, even though
                // ARGB ints with high alpha are negative.
                a += (c >> 24) & 255;
                r += (c >> 16) & 255;
                g += (c >> 8) & 255;
                b += c & 255;
            }
            return ((a / count) << 24) | ((r / count) << 16) | ((g / count) << 8) | (b / count);
        }
    }
}
