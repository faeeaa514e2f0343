/*
 * A container that arranges its children over several lines. Item spacing, line count and line
 * spacing are held by a property implementor that each constructor creates. Whenever the base
 * container asks for a child's layout implementor, this class assigns an absolute layout
 * implementor built by the factory.
 */
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement.Container;
using System;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class MultilineStackElement : UIElementContainer, IMultilineStackElement
    {
        /// <summary>
        /// Plain UIElementStyle shared by all instances built with the parameterless constructor.
        /// </summary>
        public static IUIElementStyleProxy Style { get; } = new UIElementStyle();

        private IMultilineStackPropertyImp multilineStackPropertyImp;

        public MultilineStackElement()
            : base(typeof(IUIElementStyleImplementor), Style)
        {
            this.multilineStackPropertyImp = PropertyImplementorFactory.Instance.MakeProperty<IMultilineStackPropertyImp>(this);
        }

        public MultilineStackElement(IUIElementStyleProxy style)
            : base(typeof(IUIElementStyleImplementor), style)
        {
            this.multilineStackPropertyImp = PropertyImplementorFactory.Instance.MakeProperty<IMultilineStackPropertyImp>(this);
        }


        public int InteritemSpacing
        {
            get => this.multilineStackPropertyImp.InteritemSpacing;
            set => this.multilineStackPropertyImp.InteritemSpacing = value;
        }

        public int Lines
        {
            get => this.multilineStackPropertyImp.Lines;
            set => this.multilineStackPropertyImp.Lines = value;
        }

        public int LineSpacing
        {
            get => this.multilineStackPropertyImp.LineSpacing;
            set => this.multilineStackPropertyImp.LineSpacing = value;
        }

        protected MultilineStackElement(Type styleImpType, IUIElementStyleProxy style)
            : base(styleImpType, style)
        {
            this.multilineStackPropertyImp = PropertyImplementorFactory.Instance.MakeProperty<IMultilineStackPropertyImp>(this);
        }
        /// <summary>
        /// Releases the property implementor and sets it to null, so a repeated call skips it, then
        /// lets the container dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.multilineStackPropertyImp?.Dispose();
                this.multilineStackPropertyImp = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Casts the child to ISetLayout, so every child added here must implement that interface
        /// or the cast throws InvalidCastException.
        /// </summary>
        protected override void SetElementLayoutImp(IUIElement element)
        {
            ((ISetLayout)element).LayoutImp = LayoutImplementorFactory.Instance.MakeAbsoluteLayoutProperty(element);
        }
    }
}
