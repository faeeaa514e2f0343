/*
 * Wraps ConstraintLayout to time its draw, layout and measure passes when Name is set, writing
 * each duration in milliseconds and the pass's arguments to the console. With no Name each
 * override only calls the base. One Stopwatch serves all three passes; each restarts it before the
 * base call and stops it after.
 */
using System.Diagnostics;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Android.API.Component.ViewContainer
{
    public class ConstraintLayoutDebug : ConstraintLayout,IContainerDebugName
    {
        public ConstraintLayoutDebug(Context context) : base(context)
        {
        }

        public ConstraintLayoutDebug(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ConstraintLayoutDebug(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public ConstraintLayoutDebug(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        readonly Stopwatch stopwatch = new Stopwatch();
        /// <summary>
        /// Label for the console output; null or empty turns the timing off.
        /// </summary>
        public string Name { get; set; }

        protected override void OnDraw(Canvas canvas)
        {
            if (string.IsNullOrEmpty(Name))
            {
                base.OnDraw(canvas);
                return;
            }
            stopwatch.Restart();
            base.OnDraw(canvas);
            stopwatch.Stop();
            // ElapsedMilliseconds is whole milliseconds, so a pass shorter than one millisecond
            // prints 0.
            System.Console.WriteLine($"OnDraw {Name}: {stopwatch.ElapsedMilliseconds}");
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            if (string.IsNullOrEmpty(Name))
            {
                base.OnLayout(changed, left, top, right, bottom);
                return;
            }

            stopwatch.Restart();

            base.OnLayout(changed, left, top, right, bottom);
            stopwatch.Stop();
            System.Console.WriteLine($"OnLayout {Name}: {changed} l:{left} t:{top} r:{right} b:{bottom}, time:{stopwatch.ElapsedMilliseconds}");
        }



        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (string.IsNullOrEmpty(Name))
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
                return;
            }

            // Sizes and modes are read from the specs passed in, not from the measured result.
            var width = MeasureSpec.GetSize(widthMeasureSpec);
            var height = MeasureSpec.GetSize(heightMeasureSpec);
            stopwatch.Restart();
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            stopwatch.Stop();
            System.Console.WriteLine($"OnMeasure {Name} -Time:{stopwatch.ElapsedMilliseconds} -size {width}x{height} -mode W:{MeasureSpec.GetMode(widthMeasureSpec)} h:{MeasureSpec.GetMode(heightMeasureSpec)}");
        }
    }
}
