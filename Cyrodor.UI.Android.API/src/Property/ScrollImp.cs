/*
 * Scrolls vertical and horizontal percent scroll views with positions in dp. ScrollBy reads the
 * current pixel offset, converts it to dp, adds the delta and passes the sum to ScrollTo, which
 * converts it back to pixels. ScrollToElement scrolls along the view's axis to the element's
 * native view, reading its position in pixels from Top or Left.
 */
using System;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Android.API.Component.ViewContainer;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Scrolling of a vertical scroll view; positions are in dp.
    /// </summary>
    public class VerticalScrollImp : DisposablePropertyImp<PercentScrollView>, IScrollPropertyImp
    {
        public ScrollDecelerationRate ScrollDecelerationRate { get; set; }

        public bool ScrollEnabled
        {
            get => NativeView.ScrollEnabled;
            set => NativeView.ScrollEnabled = value;
        }

        public void ScrollBy(int dx, int dy, bool smoothScroll)
        {
            // For example, with a factor of 2, a ScrollY of 300 px is 150 dp; adding a dy of 20
            // gives 170 dp, which is sent as 340 px. Rounding to whole dp can shift the result by
            // a pixel.
            ScrollTo((int) Math.Round(NativeView.ScrollX.ConvertPixelsToDp()) + dx, (int) Math.Round(NativeView.ScrollY.ConvertPixelsToDp()) + dy, smoothScroll);
        }

        public void ScrollTo(int x, int y, bool smoothScroll)
        {
            NativeView.SmoothScrollTo((int) Math.Round(x.ConvertDpToPixels()), (int) Math.Round(y.ConvertDpToPixels()));
        }

        public void ScrollToElement(IUIElement element, bool smoothScroll)
        {
            var view = (View) element.NativeElement;
            // Top is measured from the element's parent, so it equals the needed offset when that
            // parent is the scroll view's content, which starts at offset zero.
            NativeView.SmoothScrollTo(0, view.Top);
        }
    }

    /// <summary>
    /// Scrolling of a horizontal scroll view; positions are in dp.
    /// </summary>
    public class HorizontalScrollImp : DisposablePropertyImp<PercentHorizontalScrollView>, IScrollPropertyImp
    {
        public ScrollDecelerationRate ScrollDecelerationRate { get; set; }

        public bool ScrollEnabled
        {
            get => NativeView.ScrollEnabled;
            set => NativeView.ScrollEnabled = value;
        }

        public void ScrollBy(int dx, int dy, bool smoothScroll)
        {
            ScrollTo((int) Math.Round(NativeView.ScrollX.ConvertPixelsToDp()) + dx, (int) Math.Round(NativeView.ScrollY.ConvertPixelsToDp()) + dy, smoothScroll);
        }

        public void ScrollTo(int x, int y, bool smoothScroll)
        {
            NativeView.SmoothScrollTo((int) Math.Round(x.ConvertDpToPixels()), (int) Math.Round(y.ConvertDpToPixels()));
        }

        public void ScrollToElement(IUIElement element, bool smoothScroll)
        {
            var view = (View) element.NativeElement;
            NativeView.SmoothScrollTo(view.Left, 0);
        }
    }
}
