/*
 * An Android cell view based on ConstraintLayout that passes touches to the base handling only
 * while enabled, and keeps a cell controller reference that is dropped on disposal.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.View;

namespace Cyrodor.UI.Android.API.List {
    public class AndroidCellView : ConstraintLayout, ICellNativeView {
        public AndroidCellView(Context context): base(context) { }
        public AndroidCellView(Context context, IAttributeSet attrs): base(context, attrs) { }
        public AndroidCellView(Context context, IAttributeSet attrs, int defStyleAttr): base(context, attrs, defStyleAttr) { }

        /// <summary>
        /// Starts false, so touches are ignored until SetEnabled(true) is called.
        /// </summary>
        private bool isEnable = false;
        public ICellController CellController { get; set; }

        public override bool OnTouchEvent(MotionEvent e) {
            // While disabled, this returns false without calling the base handler, so the event is
            // not consumed.
            return isEnable && base.OnTouchEvent(e);
        }
        public void SetEnabled(bool enabled) {
            isEnable = enabled;
        }
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            // Cleared after base disposal so the view no longer holds the controller.
            CellController = null;
        }
    }
}
