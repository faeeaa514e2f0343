/*
 * Stack container whose distribution, gravity and orientation settings and whose size relations
 * are held by a linear container implementor made in the constructor. The child list itself is
 * kept by the base container. Each child added through the base AddChild gets a linear layout
 * implementor stamped with the orientation current at that moment.
 */
using System;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    /// <summary>
    /// Container laying out its children one after the other along its orientation.
    /// </summary>
    public class UIElementStackContainer : UIElementContainer, ILinearContainerProperty
    {
        /// <summary>
        /// Shared by every stack built with the parameterless constructor.
        /// </summary>
        public static IUIElementStyleProxy Style { get; } = new UIElementStyle();

        private ILinearContainerPropertyImp linearContainerImp;

        public UIElementStackContainer() : this(Style)
        {
        }

        public UIElementStackContainer(IUIElementStyleProxy style) : base(typeof(IUIElementStyleImplementor), style)
        {
            linearContainerImp = PropertyImplementorFactory.Instance.MakeProperty<ILinearContainerPropertyImp>(this);
        }

        public Distribution Distribution
        {
            get => linearContainerImp.Distribution;
            set => linearContainerImp.Distribution = value;
        }

        public Gravity Gravity
        {
            get => linearContainerImp.Gravity;
            set => linearContainerImp.Gravity = value;
        }

        public Orientation Orientation
        {
            get => linearContainerImp.Orientation;
            set => linearContainerImp.Orientation = value;
        }

        public void AddSizeRelation(SizeConstraint sizeConstraint)
        {
            linearContainerImp.AddSizeRelation(sizeConstraint);
        }

        /// <summary>
        /// Leaving relativeElement null sizes the element against the container itself, and
        /// EqualSpacing is the default relation.
        /// </summary>
        public void AddSizeRelation(IUIElement element, IUIElement relativeElement = null, SpacingRelation relation = SpacingRelation.EqualSpacing)
        {
            AddSizeRelation(new SizeConstraint(element, relativeElement, relation));
        }

        /// <summary>
        /// Children get a linear layout that follows this container's orientation.
        /// </summary>
        public void Reset()
        {
            linearContainerImp.Reset();
        }

        protected override void SetElementLayoutImp(IUIElement element)
        {
            // Called from the base AddChild after the child is in the native hierarchy; the child
            // must implement ISetLayout, or the cast below throws InvalidCastException.
            var layout = LayoutImplementorFactory.Instance.MakeLinearLayoutProperty(element);
            // The orientation is copied only when the child is added. The Orientation setter
            // reaches only the container implementor, so children added before a change keep the
            // value read here.
            layout.Orientation = Orientation;
            ((ISetLayout) element).LayoutImp = layout;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Released before the base call, which then disposes the container implementor and
                // the children.
                linearContainerImp?.Dispose();
                linearContainerImp = null;
            }

            base.Dispose(disposing);
        }
    }
}
