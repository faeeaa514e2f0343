/*
 * Extends ButtonElement with an image, a pressed image, padding between image and text, and a text
 * position. All four are stored in a property implementor that each constructor creates from the
 * factory. Style handling stays with ButtonElement, which uses IButtonStyleImplementor and
 * ButtonElement's shared style by default.
 */
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using System;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class ImageTextButtonElement : ButtonElement, IImageTextButtonElement
    {
        private IImageTextButtonPropertyImp imageTextButtonImp;

        /// <summary>
        /// Uses the base button's style implementor type and default style; only the image
        /// properties are added here.
        /// </summary>
        public ImageTextButtonElement() : base(typeof(IButtonStyleImplementor), ButtonElement.Style)
        {
            this.imageTextButtonImp = PropertyImplementorFactory.Instance.MakeProperty<IImageTextButtonPropertyImp>(this);
        }

        public ImageTextButtonElement(IUIElementStyleProxy style) : base(typeof(IButtonStyleImplementor), style)
        {
            this.imageTextButtonImp = PropertyImplementorFactory.Instance.MakeProperty<IImageTextButtonPropertyImp>(this);
        }


        protected ImageTextButtonElement(Type styleImpType, IUIElementStyleProxy style)
            : base(styleImpType, style)
        {
            this.imageTextButtonImp = PropertyImplementorFactory.Instance.MakeProperty<IImageTextButtonPropertyImp>(this);
        }

        /// <summary>
        /// Getters and setters pass straight through with no local copy, so the implementor is the
        /// only store of these values.
        /// </summary>
        public string Image
        {
            get => this.imageTextButtonImp.Image;
            set => this.imageTextButtonImp.Image = value;
        }

        public string ImagePressed
        {
            get => this.imageTextButtonImp.ImagePressed;
            set => this.imageTextButtonImp.ImagePressed = value;
        }

        public int PaddingImageText
        {
            get => this.imageTextButtonImp.PaddingImageText;
            set => this.imageTextButtonImp.PaddingImageText = value;
        }

        public TextPosition TextPosition
        {
            get => this.imageTextButtonImp.TextPosition;
            set => this.imageTextButtonImp.TextPosition = value;
        }


        /// <summary>
        /// The property implementor is released and set to null before the base class disposes, and
        /// the null check means a second Dispose call skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.imageTextButtonImp?.Dispose();
                this.imageTextButtonImp = null;
            }

            base.Dispose(disposing);
        }
    }
}
