/*
 * Splits the frame into a main container on the left and a detail container to its right, sized
 * from a ratio. SetLayoutOptions stores the ratio and a main width taken from the screen's shorter
 * side; in Ratio mode OnMeasure recomputes that width from the measured width. When not animating,
 * the main container fills the whole width while the detail is Gone and takes the wanted width
 * otherwise. While Animating, CurrentWidth is left to the caller and sets both the main width and
 * the detail's left edge.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cyrodor.UI.Core.API.Behavior;

namespace Cyrodor.UI.Android.API.Component
{
    public class SplitLayout : FrameLayout
    {
        /// <summary>
        /// Set only through SetLayoutOptions, together with viewRatio; until then the ratio is 0.
        /// </summary>
        SplitViewSizeOptions sizeOptions;
        double viewRatio;

        public ViewGroup MainContainerView { get; private set; }

        public ViewGroup DetailContainerView { get; private set; }

        public bool Animating { get; set; }

        /// <summary>
        /// Example: ratio 0.4 on a 1080x1920 display gives 432 from the shorter side; in Ratio mode
        /// a measured width of 1000 turns it into 400.
        /// </summary>
        public int WantedMainWidth { get; private set; }
        /// <summary>
        /// Width given to the main container and x position of the detail container; OnMeasure sets
        /// it unless Animating, when the caller sets it.
        /// </summary>
        public int CurrentWidth { get; set; }

        public SplitLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public SplitLayout(Context context) : base(context) { CreateSubView(context); }
        public SplitLayout(Context context, IAttributeSet attrs) : base(context, attrs) { CreateSubView(context); }
        public SplitLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { CreateSubView(context); }
        public SplitLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { CreateSubView(context); }

        public void SetLayoutOptions(SplitViewSizeOptions options, double ratio)
        {
            viewRatio = ratio;
            sizeOptions = options;
            var display = Context.Resources.DisplayMetrics;
            // Uses the smaller display dimension, so the result is the same in either orientation.
            WantedMainWidth = (int)(Math.Min(display.WidthPixels, display.HeightPixels) * viewRatio);
        }

        /// <summary>
        /// The detail is placed where the main container ends and is skipped while Gone; both are
        /// positioned relative to this view.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            MainContainerView.Layout(0, 0, MainContainerView.MeasuredWidth, MainContainerView.MeasuredHeight);
            if (DetailContainerView.Visibility != ViewStates.Gone)
                DetailContainerView.Layout(CurrentWidth, 0, CurrentWidth + DetailContainerView.MeasuredWidth, DetailContainerView.MeasuredHeight);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var width = View.MeasureSpec.GetSize(widthMeasureSpec);
            var height = View.MeasureSpec.GetSize(heightMeasureSpec);

            if (sizeOptions == SplitViewSizeOptions.Ratio)
            {
                // Recomputed on every measure so the split follows the current width.
                WantedMainWidth = (int)(width * viewRatio);
            }

            if (Animating == false)
            {
                CurrentWidth = DetailContainerView.Visibility == ViewStates.Gone ? width : WantedMainWidth;
            }
            else
            {
                // During an animation the detail is made visible so it is measured and laid out
                // next to the main container as CurrentWidth changes.
                if (DetailContainerView.Visibility != ViewStates.Visible)
                    DetailContainerView.Visibility = ViewStates.Visible;
            }

            MainContainerView.Measure(View.MeasureSpec.MakeMeasureSpec(CurrentWidth, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.Exactly));

            // The detail gets the width left over by WantedMainWidth, not by CurrentWidth, so its
            // size stays fixed while its position moves; e.g. width 1000 and WantedMainWidth 400
            // give a 600-wide detail.
            DetailContainerView.Measure(View.MeasureSpec.MakeMeasureSpec(width - WantedMainWidth, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.Exactly));
            SetMeasuredDimension(width, height);
        }

        /// <summary>
        /// Both containers are plain FrameLayouts; the detail starts Gone, so the first measure
        /// gives the main container the full width.
        /// </summary>
        void CreateSubView(Context context)
        {
            MainContainerView = new FrameLayout(context);
            DetailContainerView = new FrameLayout(context) { Visibility = ViewStates.Gone };
            AddView(MainContainerView);
            AddView(DetailContainerView);
        }

    }
}
