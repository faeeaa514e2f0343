using System;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Structure;

namespace Cyrodor.UI.Android.API.Extension
{
    public static class ShapeExtension
    {
        /// <summary>
        /// The platform path built by the path's transform.
        /// </summary>
        public static global::Android.Graphics.Path ToNative(this Path path)
        {
            return (global::Android.Graphics.Path) path.NativePath;
        }

        /// <summary>
        /// A platform paint with the colour, the stroke width (dp) and the style.
        /// </summary>
        public static global::Android.Graphics.Paint ToNative(this Paint paint)
        {
            var nativePaint = new global::Android.Graphics.Paint
            {
                Color = paint.Color.ToNative(),
                AntiAlias = true,
                StrokeWidth = (float) Math.Round(paint.StrokeWidth.ConvertDpToPixels())
            };
            nativePaint.SetStyle(paint.Style == PaintStyle.Stroke ? global::Android.Graphics.Paint.Style.Stroke : global::Android.Graphics.Paint.Style.Fill);
            return nativePaint;
        }
    }
}
