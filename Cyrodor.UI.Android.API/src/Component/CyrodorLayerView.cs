/*
 * A layout layer whose ClickPassThrough setting decides how touches are dispatched: consumed
 * always, consumed only when content handles them, or passed straight to views beneath.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Android.API.Component
{
    /**
     * It allows layer a directly transparent to touch events.
     */
    public class CyrodorLayerView : ConstraintLayout
    {
        public CyrodorLayerView(Context context) : base(context)
        {
        }

        public CyrodorLayerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CyrodorLayerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        public ClickPassThrough ClickPassThrough
        {
            get;

            set;
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            switch (ClickPassThrough)
            {
                // Children still receive the touch, but returning true claims it, so views behind
                // the layer never get it.
                case ClickPassThrough.None:
                    base.DispatchTouchEvent(e);
                    return true;
                case ClickPassThrough.WhenEmpty:
                    // Touches that no child or base handling claims fall through to views
                    // underneath.
                    return base.DispatchTouchEvent(e);
                case ClickPassThrough.Always:
                    // Children are skipped, and false lets every touch reach views beneath.
                    return false;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
