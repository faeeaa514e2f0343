using AndroidX.RecyclerView.Widget;
using global::Android.Content;
using global::Android.Util;

namespace Cyrodor.UI.Android.API.Component
{
    /// <summary>
    /// A RecyclerView whose scroll offsets are the sums of the scrolls it has done, rather than
    /// estimates from the item sizes.
    /// </summary>
    public class RecyclerViewAccurateOffset : RecyclerView
    {
        private int horizontalOffset;
        private int verticalOffset;

        public RecyclerViewAccurateOffset(Context context) : base(context)
        {
        }

        public RecyclerViewAccurateOffset(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override int ComputeHorizontalScrollOffset() => horizontalOffset;

        public override int ComputeVerticalScrollOffset() => verticalOffset;

        public override void OnScrolled(int dx, int dy)
        {
            base.OnScrolled(dx, dy);
            horizontalOffset += dx;
            verticalOffset += dy;
        }
    }
}
