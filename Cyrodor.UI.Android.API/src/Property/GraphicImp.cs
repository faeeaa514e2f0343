/*
 * Exposes a view's background colour, border, corner radii and gradient by forwarding each to one
 * ElementDrawable that serves as the view's background. Every getter and setter goes through the
 * Drawable property, which installs that drawable on first use, so later calls all read and write
 * the same object.
 */
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Background, border, corners and gradient of the view, kept in an ElementDrawable set as its
    /// background.
    /// </summary>
    public class GraphicImp : DisposablePropertyImp<View>, IGraphicPropertyImp
    {
        /// <summary>
        /// Lazily makes the view's background an ElementDrawable. If the current background is
        /// anything else, or none, it is replaced, so even a first read drops a background set
        /// outside this class.
        /// </summary>
        private ElementDrawable Drawable
        {
            get
            {
                if (!(NativeView.Background is ElementDrawable drawable))
                {
                    drawable = new ElementDrawable();
                    NativeView.Background = drawable;
                }
                return drawable;
            }
        }

        public Color BackgroundColor
        {
            get => Drawable.BackgroundColor;
            set => Drawable.BackgroundColor = value;
        }

        public Color BorderColor
        {
            get => Drawable.BorderColor;
            set => Drawable.BorderColor = value;
        }

        public int BorderWidth
        {
            get => Drawable.BorderWidth;
            set => Drawable.BorderWidth = value;
        }

        public float CornerRadius
        {
            get => Drawable.CornerRadius;
            set => Drawable.CornerRadius = value;
        }

        public Corners CornersWithRadius
        {
            get => Drawable.CornersWithRadius;
            set => Drawable.CornersWithRadius = value;
        }

        public GradientInfo GradientInfo
        {
            get => Drawable.GradientInfo;
            set => Drawable.GradientInfo = value;
        }
    }
}
