/*
 * Turns an element's size, margins and gravity into Android layout params for its native view,
 * with one subclass per kind of native parent. LayoutImp holds the element and shared helpers,
 * AbsoluteLayoutImp only sizes the view, and LinearLayoutImp also writes margins, weights and
 * gravity into LinearLayout params. Each Compute method reads or builds params, changes them and
 * assigns them back to the view so the change takes effect.
 */
using System;
using Cyrodor.UI.Android.API.Utils;
using global::Android.Views;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Applies an element's layout parameters (size, margins, gravity) to the layout params of its
    /// native view, in the form its native parent understands.
    /// </summary>
    public abstract class LayoutImp : ILayoutProperty
    {
        public IUIElement Element { get; set; }

        public virtual bool UseAbsolutePositioning { get; set; }

        /// <summary>
        /// Null while no element is set; the cast expects the element's native object to be an
        /// Android View.
        /// </summary>
        protected View NativeView => (View) Element?.NativeElement;

        public abstract void ComputeHeight(int height, float heightPercent, SizeMode heightMode);

        public abstract void ComputeHorizontalGravity(LayoutGravity horizontalLayoutGravity);

        public abstract void ComputeVerticalGravity(LayoutGravity verticalLayoutGravity);

        public abstract void ComputeWidth(int width, float widthPercent, SizeMode widthMode);

        /// <summary>
        /// Does nothing when there is no view or when its parent is not a ViewGroup.
        /// </summary>
        public void RemoveFromParent()
        {
            var view = NativeView;
            (view?.Parent as ViewGroup)?.RemoveView(view);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only drops the element reference; the native view itself is not touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Element = null;
            }
        }

        /// <summary>
        /// The size in pixels for a layout param: exact sizes are converted from dp, the other modes
        /// become match or wrap.
        /// </summary>
        protected static int ToNativeSize(int size, SizeMode mode)
        {
            // Fix converts dp to rounded pixels, so 48 dp with a factor of 2 gives 96. Wrap gives
            // WrapContent, and every other mode, Percent included, falls to MatchParent.
            // LinearLayoutImp handles a percent along its own axis before it reaches here.
            switch (mode)
            {
                case SizeMode.Fix:
                    return (int) Math.Round(Utils.AndroidUtils.ConvertDpToPixels(size));
                case SizeMode.Wrap:
                    return ViewGroup.LayoutParams.WrapContent;
                default:
                    return ViewGroup.LayoutParams.MatchParent;
            }
        }
    }

    /// <summary>
    /// Layout of an element placed at an absolute position: the view is sized by its layout params
    /// and moved to the element's X and Y.
    /// </summary>
    internal class AbsoluteLayoutImp : LayoutImp
    {
        public override void ComputeHeight(int height, float heightPercent, SizeMode heightMode)
        {
            var view = NativeView;
            // A view with no params yet gets wrap-content params, so only the height is changed
            // here.
            var layoutParams = view.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            layoutParams.Height = ToNativeSize(height, heightMode);
            view.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// Gravity is ignored for absolutely placed views.
        /// </summary>
        public override void ComputeHorizontalGravity(LayoutGravity horizontalLayoutGravity)
        {
        }

        public override void ComputeVerticalGravity(LayoutGravity verticalLayoutGravity)
        {
        }

        public override void ComputeWidth(int width, float widthPercent, SizeMode widthMode)
        {
            var view = NativeView;
            var layoutParams = view.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            layoutParams.Width = ToNativeSize(width, widthMode);
            view.LayoutParameters = layoutParams;
        }
    }

    /// <summary>
    /// Layout of an element in a stack (a LinearLayout): sizes, percents as weights along the
    /// orientation, margins and gravity across it.
    /// </summary>
    internal class LinearLayoutImp : LayoutImp, ILinearLayoutProperty
    {
        public Orientation Orientation { get; set; }

        /// <summary>
        /// Returns the view's LinearLayout params, or new ones that keep the margins of any
        /// existing margin params. The new object is not attached here, so callers must assign it
        /// back to LayoutParameters.
        /// </summary>
        private global::Android.Widget.LinearLayout.LayoutParams Params
        {
            get
            {
                var view = NativeView;
                if (!(view.LayoutParameters is global::Android.Widget.LinearLayout.LayoutParams layoutParams))
                {
                    layoutParams = view.LayoutParameters is ViewGroup.MarginLayoutParams margins
                        ? new global::Android.Widget.LinearLayout.LayoutParams(margins)
                        : new global::Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                }
                return layoutParams;
            }
        }

        public override void ComputeHeight(int height, float heightPercent, SizeMode heightMode)
        {
            var layoutParams = Params;
            // Top and bottom margins are written with the height, and left and right margins with
            // the width, so each axis's margins follow the element's current values whenever that
            // axis is recomputed.
            layoutParams.TopMargin = (int) Math.Round(Element.MarginTop.ConvertDpToPixels());
            layoutParams.BottomMargin = (int) Math.Round(Element.MarginBottom.ConvertDpToPixels());
            // A percent along the stack's orientation becomes a height of 0 plus a weight, so
            // LinearLayout shares the leftover space by weight: children with 30 and 70 split it 3
            // to 7. Across the orientation a percent goes to ToNativeSize instead.
            if (heightMode == SizeMode.Percent && Orientation == Orientation.Vertical)
            {
                layoutParams.Height = 0;
                layoutParams.Weight = heightPercent;
            }
            else
            {
                layoutParams.Height = ToNativeSize(height, heightMode);
            }
            NativeView.LayoutParameters = layoutParams;
        }

        public override void ComputeWidth(int width, float widthPercent, SizeMode widthMode)
        {
            var layoutParams = Params;
            layoutParams.LeftMargin = (int) Math.Round(Element.MarginLeft.ConvertDpToPixels());
            layoutParams.RightMargin = (int) Math.Round(Element.MarginRight.ConvertDpToPixels());
            if (widthMode == SizeMode.Percent && Orientation == Orientation.Horizontal)
            {
                layoutParams.Width = 0;
                layoutParams.Weight = widthPercent;
            }
            else
            {
                layoutParams.Width = ToNativeSize(width, widthMode);
            }
            NativeView.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// Gravity is only applied across the stack, so horizontal gravity is set only in a
        /// vertical stack and vertical gravity only in a horizontal one.
        /// </summary>
        public override void ComputeHorizontalGravity(LayoutGravity horizontalLayoutGravity)
        {
            if (Orientation == Orientation.Vertical)
            {
                SetGravity(horizontalLayoutGravity, GravityFlags.Left, GravityFlags.CenterHorizontal, GravityFlags.Right);
            }
        }

        public override void ComputeVerticalGravity(LayoutGravity verticalLayoutGravity)
        {
            if (Orientation == Orientation.Horizontal)
            {
                SetGravity(verticalLayoutGravity, GravityFlags.Top, GravityFlags.CenterVertical, GravityFlags.Bottom);
            }
        }

        private void SetGravity(LayoutGravity gravity, GravityFlags start, GravityFlags center, GravityFlags end)
        {
            var layoutParams = Params;
            switch (gravity)
            {
                case LayoutGravity.Start:
                    layoutParams.Gravity = start;
                    break;
                case LayoutGravity.Center:
                    layoutParams.Gravity = center;
                    break;
                case LayoutGravity.End:
                    layoutParams.Gravity = end;
                    break;
                // Any other gravity writes the flag value cast from -1 as it stands.
                default:
                    layoutParams.Gravity = (GravityFlags) (-1);
                    break;
            }
            NativeView.LayoutParameters = layoutParams;
        }
    }
}
