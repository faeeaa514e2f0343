/*
 * Gives LinearLayout, ScrollView and HorizontalScrollView percentage sizing through
 * PercentLayoutHelper. Each class exports generateLayoutParams and generateDefaultLayoutParams to
 * Java so inflated and added children get params that carry percent info. Each measure first lets
 * the helper turn percentages into pixel sizes in the children's params, then measures, and
 * measures again if the helper reports a child too small. After layout the original params are
 * restored so the next measure starts from the percentages again.
 */
using AndroidX.PercentLayout.Widget;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cyrodor.UI.Android.API.Component.ViewContainer.Params;


namespace Cyrodor.UI.Android.API.Component.ViewContainer
{

    public class PercentLinearLayout : LinearLayout

    {
        private PercentLayoutHelper percentLayoutHelper;

        public PercentLinearLayout(Context context) : base(context)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        public PercentLinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        public PercentLinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        public PercentLinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        /// <summary>
        /// Exported under the Java name so that inflation, which calls generateLayoutParams on the
        /// Java side, receives PercentLinearLayoutParams with the percent attributes parsed; new
        /// hides the managed member rather than overriding it.
        /// </summary>
        [Java.Interop.Export("generateLayoutParams")]
        public new LinearLayout.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new PercentLinearLayoutParams(Context, attrs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                percentLayoutHelper.Dispose();
                percentLayoutHelper = null;
            }

            base.Dispose(disposing);
        }

        [Java.Interop.Export("generateDefaultLayoutParams")]
        protected LinearLayout.LayoutParams GenerateDefaultLayoutParams()
        {
            // Children added without params get wrap_content params that still carry percent info.
            return new PercentLinearLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            // AdjustChildren wrote pixel sizes into the children's params; restoring them after
            // layout keeps the percentages as the source for the next measure.
            percentLayoutHelper.RestoreOriginalParams();
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Runs before the base measure so children are measured with pixel sizes computed from
            // this view's specs.
            percentLayoutHelper.AdjustChildren(widthMeasureSpec, heightMeasureSpec);

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            // True when the helper changed the params of a child that measured too small, so a
            // second base measure is needed to apply them.
            if (percentLayoutHelper.HandleMeasuredStateTooSmall())
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            }
        }
    }


    /// <summary>
    /// ScrollView variant; its children get PercentFrameLayout params, matching ScrollView's
    /// frame-style child layout.
    /// </summary>
    public class PercentScrollView : ScrollView
    {
        private readonly PercentLayoutHelper percentLayoutHelper;

        public PercentScrollView(Context context) : base(context)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        public PercentScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        public PercentScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        public PercentScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        [Java.Interop.Export("generateLayoutParams")]
        public new FrameLayout.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new PercentFrameLayout.LayoutParams(Context, attrs);
        }

        /// <summary>
        /// When false, both touch overrides return false, so the view neither intercepts nor
        /// handles touches and does not scroll by touch.
        /// </summary>
        public bool ScrollEnabled { get; set; } = true;

        public override bool OnInterceptTouchEvent(MotionEvent ev) => ScrollEnabled && base.OnInterceptTouchEvent(ev);
        public override bool OnTouchEvent(MotionEvent e) => ScrollEnabled && base.OnTouchEvent(e);

        [Java.Interop.Export("generateDefaultLayoutParams")]
        protected FrameLayout.LayoutParams GenerateDefaultLayoutParams()
        {
            return new PercentFrameLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            percentLayoutHelper.RestoreOriginalParams();
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            percentLayoutHelper.AdjustChildren(widthMeasureSpec, heightMeasureSpec);

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            if (percentLayoutHelper.HandleMeasuredStateTooSmall())
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            }
        }
    }

    /// <summary>
    /// Horizontal counterpart of PercentScrollView, with the same measure, layout and touch
    /// handling.
    /// </summary>
    public class PercentHorizontalScrollView : HorizontalScrollView
    {
        readonly PercentLayoutHelper percentLayoutHelper;

        public PercentHorizontalScrollView(Context context) : base(context)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        public PercentHorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        public PercentHorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        public PercentHorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            percentLayoutHelper = new PercentLayoutHelper(this);
        }

        [Java.Interop.Export("generateLayoutParams")]
        public new FrameLayout.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new PercentFrameLayout.LayoutParams(Context, attrs);
        }

        public bool ScrollEnabled { get; set; } = true;

        public override bool OnInterceptTouchEvent(MotionEvent ev) => ScrollEnabled && base.OnInterceptTouchEvent(ev);
        public override bool OnTouchEvent(MotionEvent e) => ScrollEnabled && base.OnTouchEvent(e);

        [Java.Interop.Export("generateDefaultLayoutParams")]
        protected FrameLayout.LayoutParams GenerateDefaultLayoutParams()
        {
            // As in PercentScrollView, the default params here use explicit wrap_content sizes.
            return new PercentFrameLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            percentLayoutHelper.RestoreOriginalParams();
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            percentLayoutHelper.AdjustChildren(widthMeasureSpec, heightMeasureSpec);

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            if (percentLayoutHelper.HandleMeasuredStateTooSmall())
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            }
        }
    }
}
