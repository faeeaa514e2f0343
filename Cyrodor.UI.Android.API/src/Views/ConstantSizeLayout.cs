/*
 * Provides a ScrollView that sizes itself to the screen instead of to its content and never
 * handles touches itself. Its layout parameters are set to the screen size when it is attached to
 * a window and on every configuration change. The optional useRealScreenSize attribute chooses
 * between the full physical display and the area left over after the system bars.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Cyrodor.UI.Android.API.Views {
    public class ConstantSizeLayout : ScrollView {
        public bool UseRealScreenSize { get; set; }

        public ConstantSizeLayout(Context context) : base(context) {
            Initialize(context);
        }

        public ConstantSizeLayout(Context context, IAttributeSet attrs) : base(context, attrs) {
            Initialize(context, attrs);
        }

        public ConstantSizeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) {
            Initialize(context, attrs, defStyleAttr);
        }

        public ConstantSizeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) {
            Initialize(context, attrs, defStyleAttr, defStyleRes);
        }

        /// <summary>
        /// Returning false from both touch methods means this view neither intercepts nor consumes
        /// touches, so it does not scroll on its own.
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent ev) {
            return false;
        }

        public override bool OnTouchEvent(MotionEvent e) {
            return false;
        }

        protected override void OnAttachedToWindow() {
            base.OnAttachedToWindow();

            SizeToScreen();
        }

        protected override void OnConfigurationChanged(global::Android.Content.Res.Configuration newConfig) {
            base.OnConfigurationChanged(newConfig);

            SizeToScreen();
        }

        /// <summary>
        /// Styled attributes are read only when an attribute set is given, so views built in code
        /// keep UseRealScreenSize false.
        /// </summary>
        private void Initialize(Context context, IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0) {
            global::Android.Content.Res.TypedArray res = null;

            if (attrs != null) {
                res = context.Theme?.ObtainStyledAttributes(attrs,
                    Resource.Styleable.ConstantSizeLayout, defStyleAttr, defStyleRes);
            }

            // Fills the viewport and hides the scroll bars so the view acts as a plain fixed-size
            // container.
            FillViewport = true;
            VerticalScrollBarEnabled = false;
            HorizontalScrollBarEnabled = false;

            UseRealScreenSize = res != null && res.GetBoolean(Resource.Styleable.ConstantSizeLayout_useRealScreenSize, false);

            res?.Recycle();
        }

        private void SizeToScreen() {
            var windowManager = Context?.GetSystemService(Context.WindowService)?.JavaCast<IWindowManager>();

            // Sizing is skipped while the view has no layout parameters, which is typical before
            // it is added to a parent.
            if (windowManager == null || LayoutParameters == null) return;

            var displayMetrics = new DisplayMetrics();

            if (UseRealScreenSize) {
                // Real metrics cover the whole display, including areas used by system
                // decorations.
                windowManager.DefaultDisplay?.GetRealMetrics(displayMetrics);

                LayoutParameters.Width = displayMetrics.WidthPixels;
                LayoutParameters.Height = displayMetrics.HeightPixels;
                RequestLayout();
            }
            else {
                if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.CurDevelopment) {
                    // Subtracts the system bar insets from the window bounds, whether or not the
                    // bars are visible; for example, bounds of 1080×2400 with insets of 80 at the
                    // top and 120 at the bottom give a height of 2200.
                    var mode = WindowInsets.Type.SystemBars();
                    var metrics = windowManager.CurrentWindowMetrics;
                    var insets = metrics.WindowInsets.GetInsetsIgnoringVisibility(mode);

                    LayoutParameters.Width = metrics.Bounds.Width() - insets.Left - insets.Right;
                    LayoutParameters.Height = metrics.Bounds.Height() - insets.Top - insets.Bottom;
                }
                else {
                    // The width comes from the display metrics, while the height comes from the
                    // configuration's screen height in dp, converted to pixels.
                    windowManager?.DefaultDisplay?.GetMetrics(displayMetrics);

                    LayoutParameters.Width = displayMetrics.WidthPixels;
                    LayoutParameters.Height = (int) System.Math.Round(Utils.AndroidUtils.ConvertDpToPixels(Resources.Configuration.ScreenHeightDp));
                }
            }
        }
    }
}
