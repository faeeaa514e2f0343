/*
 * A loading indicator element whose only setting of its own, Color, is read and written on the
 * style implementor cast to ILoaderStyleImplementor; it keeps no property implementor or state of
 * its own.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using System;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class LoaderElement : UIElement, ILoaderElement
    {
        public static LoaderElementStyle Style { get; } = new LoaderElementStyle();

        public Color Color
        {
            get => this.LoaderStyleImp.Color;

            set => this.LoaderStyleImp.Color = value;
        }

        public LoaderElement()
            : base(typeof(ILoaderStyleImplementor), Style)
        {
        }

        public LoaderElement(IUIElementStyleProxy style)
            : base(typeof(ILoaderStyleImplementor), style)
        {
        }

        /// <summary>
        /// Subclass styles must supply a type that implements ILoaderStyleImplementor, or Color
        /// will fail its cast.
        /// </summary>
        protected LoaderElement(Type styleImpType, IUIElementStyleProxy style)
            : base(styleImpType, style)
        {
        }

        private ILoaderStyleImplementor LoaderStyleImp => (ILoaderStyleImplementor)this.StyleImplementor;
    }
}
