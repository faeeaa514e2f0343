/*
 * Positions a ConstraintLayout guideline: begin and end offsets are taken in dp and rounded to
 * whole pixels, a percent is passed straight through, and the orientation is written into the
 * guideline's ConstraintLayout layout params.
 */
using System;
using AndroidX.ConstraintLayout.Widget;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Position (dp from the start or end, or percent) and orientation of a guideline.
    /// </summary>
    public class GuidelinePropertyimp : DisposablePropertyImp<Guideline>, IGuidelinePropertyImp
    {
        public int BeginMargin
        {
            // For example, 10 dp on a screen where ConvertDpToPixels gives 26.25 becomes 26 px
            // after rounding.
            set => NativeView.SetGuidelineBegin((int) Math.Round(value.ConvertDpToPixels()));
        }

        public int EndMargin
        {
            set => NativeView.SetGuidelineEnd((int) Math.Round(value.ConvertDpToPixels()));
        }

        public Orientation Orientation
        {
            set => Params.Orientation = value == Orientation.Horizontal ? ConstraintLayout.LayoutParams.Horizontal : ConstraintLayout.LayoutParams.Vertical;
        }

        public float PercentMargin
        {
            set => NativeView.SetGuidelinePercent(value);
        }

        /// <summary>
        /// Creates zero-sized ConstraintLayout params and attaches them when the guideline has none
        /// of that type, so Orientation always has an object to write into.
        /// </summary>
        private ConstraintLayout.LayoutParams Params
        {
            get
            {
                if (!(NativeView.LayoutParameters is ConstraintLayout.LayoutParams layoutParams))
                {
                    layoutParams = new ConstraintLayout.LayoutParams(0, 0);
                    NativeView.LayoutParameters = layoutParams;
                }
                return layoutParams;
            }
        }
    }
}
