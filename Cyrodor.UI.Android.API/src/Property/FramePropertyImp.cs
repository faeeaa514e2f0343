/*
 * Exposes a view's frame in dp and raises a size-change event from the view's layout callbacks.
 * The getter converts pixel bounds plus translation into dp, and the setter writes a pixel size
 * into layout params and a position through SetX and SetY. The LayoutChange hook is attached on
 * first subscription and detached once only the empty placeholder handler remains.
 */
using Android.Views;

using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Structure;
using System;
using System.Linq;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>Frame property implementation</summary>
    public class FramePropertyImp : DisposablePropertyImp<View>, IFramePropertyImp
    {
        private bool onLayoutAdded = false;

        /// <summary>
        /// Serializes add and remove so the subscription check and the hook flag change together.
        /// </summary>
        private object lockObject = new object();

        /// <summary>The OnFrameDimensionsChange action</summary>
        private EventHandler<OnFrameChangeEventArgs> onFrameDimensionsChange = delegate { };

        /// <summary>Gets or sets the frame.</summary>
        public Rectangle Frame
        {
            get
            {
                // Translation is added to Left and Top so the reported position follows SetX and
                // SetY; only width and height are rounded.
                return new Rectangle(AndroidUtils.ConvertPixelsToDp(NativeView.Left + NativeView.TranslationX), AndroidUtils.ConvertPixelsToDp(NativeView.Top + NativeView.TranslationY), (float)Math.Round(AndroidUtils.ConvertPixelsToDp(NativeView.Width)), (float)Math.Round(AndroidUtils.ConvertPixelsToDp(NativeView.Height)));
            }
            set
            {
                var layoutParams = this.NativeView.LayoutParameters;
                layoutParams.Width = (int)Math.Round(AndroidUtils.ConvertDpToPixels(value.Width));
                layoutParams.Height = (int)Math.Round(AndroidUtils.ConvertDpToPixels(value.Height));
                // The params are assigned back so the view picks up the new width and height.
                this.NativeView.LayoutParameters = layoutParams;
                this.NativeView.SetX(AndroidUtils.ConvertDpToPixels(value.Left));
                this.NativeView.SetY(AndroidUtils.ConvertDpToPixels(value.Top));
            }
        }

        public event EventHandler<OnFrameChangeEventArgs> OnFrameDimensionsChange
        {
            add
            {
                lock (lockObject)
                {
                    // The delegate field always holds the empty placeholder, so the invocation
                    // list is never empty and duplicate handlers are skipped.
                    if (!onFrameDimensionsChange.GetInvocationList().Contains(value))
                    {
                        onFrameDimensionsChange += value;
                        if (onLayoutAdded == false)
                        {
                            NativeView.LayoutChange += OnLayout;
                            onLayoutAdded = true;
                        }
                    }
                }
            }

            remove
            {
                lock (lockObject)
                {
                    onFrameDimensionsChange -= value;
                    // A count of 1 means only the placeholder is left, so the native layout hook
                    // is detached.
                    if (onFrameDimensionsChange.GetInvocationList().Count() == 1 && onLayoutAdded == true)
                    {
                        NativeView.LayoutChange -= OnLayout;
                        onLayoutAdded = false;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing == true) {
                NativeView.LayoutChange -= OnLayout;
                onFrameDimensionsChange = null;
            }

            base.Dispose(disposing);
        }

        private void OnLayout(object sender, View.LayoutChangeEventArgs e)
        {
            int newWidth = e.Right - e.Left;
            int oldWidth = e.OldRight - e.OldLeft;
            int newHeight = e.Bottom - e.Top;
            int oldHeight = e.OldBottom - e.OldTop;

            // Only size changes raise the event; a view moved from 0–100 to 50–150 keeps width 100
            // and raises nothing.
            if (oldWidth != newWidth || oldHeight != newHeight)
            {
                onFrameDimensionsChange(NativeView, new OnFrameChangeEventArgs
                {
                    LayoutInfo = new Rectangle(AndroidUtils.ConvertPixelsToDp(e.Left), AndroidUtils.ConvertPixelsToDp(e.Top), (float)Math.Round(AndroidUtils.ConvertPixelsToDp(newWidth)), (float)Math.Round(AndroidUtils.ConvertPixelsToDp(newHeight)))
                });
            }
        }
    }
}
