/*
 * LinearLayout params that also carry percentage layout info, so PercentLayoutHelper can size
 * children of a PercentLinearLayout by percent.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.PercentLayout.Widget;

namespace Cyrodor.UI.Android.API.Component.ViewContainer.Params
{
    internal class PercentLinearLayoutParams : global::Android.Widget.LinearLayout.LayoutParams, PercentLayoutHelper.IPercentLayoutParams
    {
        /// <summary>
        /// Only this XML constructor reads percent attributes; the other constructors keep the
        /// empty PercentLayoutInfo from the initializer.
        /// </summary>
        public PercentLinearLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
        {
            PercentLayoutInfo = PercentLayoutHelper.GetPercentLayoutInfo(c, attrs);
        }

        public PercentLinearLayoutParams(ViewGroup.LayoutParams p) : base(p)
        {
        }

        public PercentLinearLayoutParams(ViewGroup.MarginLayoutParams source) : base(source)
        {
        }

        public PercentLinearLayoutParams(global::Android.Widget.LinearLayout.LayoutParams source) : base(source)
        {
        }

        public PercentLinearLayoutParams(int width, int height) : base(width, height)
        {
        }

        public PercentLinearLayoutParams(int width, int height, float weight) : base(width, height, weight)
        {
        }

        /// <summary>
        /// Read by PercentLayoutHelper through IPercentLayoutParams when it adjusts and restores
        /// children's sizes.
        /// </summary>
        public PercentLayoutHelper.PercentLayoutInfo PercentLayoutInfo { get; } = new PercentLayoutHelper.PercentLayoutInfo();

        /// <summary>
        /// Width and height are read through PercentLayoutHelper instead of the base
        /// implementation, so XML that sizes a child only by percentages can still be inflated.
        /// </summary>
        protected override void SetBaseAttributes(global::Android.Content.Res.TypedArray a, int widthAttr, int heightAttr)
        {
            PercentLayoutHelper.FetchWidthAndHeight(this, a, widthAttr, heightAttr);
        }
    }
}
