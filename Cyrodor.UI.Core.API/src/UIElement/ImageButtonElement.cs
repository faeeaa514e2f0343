/*
 * Exposes an image button whose normal and pressed image paths and per-state background colours
 * are forwarded to platform implementors. The image properties go to a property implementor that
 * the factory creates for each instance, and the colours go to the style implementor cast from the
 * base class's StyleImplementor. Every constructor builds the property implementor, and Dispose
 * releases it before the base disposal runs.
 */
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using System;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class ImageButtonElement : UIElement, IImageButtonElement
    {
        /// <summary>
        /// Shared default style used by the parameterless constructor.
        /// </summary>
        public static ImageButtonStyle Style { get; } = new ImageButtonStyle();

        private IImageButtonPropertyImp imageButtonImp;

        public string Image
        {
            get => this.imageButtonImp.Image;
            set => this.imageButtonImp.Image = value;
        }

        public string ImagePressed
        {
            get => this.imageButtonImp.ImagePressed;
            set => this.imageButtonImp.ImagePressed = value;
        }

        public ImageButtonElement()
            : base(typeof(IImageButtonStyleImplementor), Style)
        {
            this.imageButtonImp = PropertyImplementorFactory.Instance.MakeProperty<IImageButtonPropertyImp>(this);
        }

        public ImageButtonElement(IUIElementStyleProxy style)
            : base(typeof(IImageButtonStyleImplementor), style)
        {
            this.imageButtonImp = PropertyImplementorFactory.Instance.MakeProperty<IImageButtonPropertyImp>(this);
        }

        public void SetBackgroundColorForState(Color backgroundColor, ControlElementState state)
        {
            this.ImageButtonStyleImp.SetBackgroundColorForState(backgroundColor, state);
        }

        protected ImageButtonElement(Type styleImpType, IUIElementStyleProxy style)
            :base(styleImpType, style)
        {
            this.imageButtonImp = PropertyImplementorFactory.Instance.MakeProperty<IImageButtonPropertyImp>(this);
        }

        /// <summary>
        /// The cast depends on the style implementor type passed to the base constructor; the
        /// public constructors pass IImageButtonStyleImplementor.
        /// </summary>
        private IImageButtonStyleImplementor ImageButtonStyleImp => (IImageButtonStyleImplementor)StyleImplementor;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.imageButtonImp?.Dispose();
                // Cleared so that a repeated Dispose call skips the already released implementor
                // through the null check.
                this.imageButtonImp = null;
            }

            base.Dispose(disposing);
        }
    }
}
