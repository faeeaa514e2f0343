/*
 * Wraps the base cell view's draw, layout and measure passes with timing that is printed to the
 * console, but only when Name is set; with a null or empty Name each override just runs the base
 * pass and returns. One Stopwatch is shared by all three overrides. It is restarted before and
 * stopped after each base call, so each printed time covers only that one pass.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using System;
using System.Diagnostics;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Android.API.List
{
    public class AndroidCellViewDebug : AndroidCellView, IContainerDebugName
    {
        private readonly Stopwatch stopwatch = new Stopwatch();

        public AndroidCellViewDebug(Context context) : base(context)
        {
        }

        public AndroidCellViewDebug(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AndroidCellViewDebug(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public string Name { get; set; }

        protected override void OnDraw(Canvas canvas)
        {
            if (string.IsNullOrEmpty(this.Name))
            {
                base.OnDraw(canvas);
                return;
            }

            this.stopwatch.Restart();

            base.OnDraw(canvas);

            this.stopwatch.Stop();
            // ElapsedMilliseconds is a whole number of milliseconds, so a pass shorter than 1 ms
            // logs as 0.
            System.Console.WriteLine($"OnDraw {this.Name}: {this.stopwatch.ElapsedMilliseconds}");
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            if (string.IsNullOrEmpty(this.Name))
            {
                base.OnLayout(changed, left, top, right, bottom);
                return;
            }

            this.stopwatch.Restart();

            base.OnLayout(changed, left, top, right, bottom);

            this.stopwatch.Stop();
            System.Console.WriteLine($"OnLayout {Name}: {changed} l:{left} t:{top} r:{right} b:{bottom}, time:{stopwatch.ElapsedMilliseconds}");
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (string.IsNullOrEmpty(this.Name))
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
                return;
            }

            // Size and mode are read from the specs passed in by the parent, not from the result
            // of measuring. For example, an exact 300-pixel width spec logs 300 as the width and
            // Exactly as the width mode.
            var w = MeasureSpec.GetSize(widthMeasureSpec);
            var h = MeasureSpec.GetSize(heightMeasureSpec);

            this.stopwatch.Restart();

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            this.stopwatch.Stop();

            System.Console.WriteLine($"OnMeasure {Name} -Time:{this.stopwatch.ElapsedMilliseconds} -size {w}x{h} -mode W:{MeasureSpec.GetMode(widthMeasureSpec)} h:{MeasureSpec.GetMode(heightMeasureSpec)}");
        }

    }
}
