/*
 * ScrollElement is the abstract base for scroll containers. It sits on ConstraintContainer but
 * lays out its children with absolute layout properties, and it holds at most one direct child.
 * Scroll behaviour (scrolling, enabled state, deceleration) goes to a scroll property implementor
 * created in every constructor. Scroll-bar and overscroll styling go to the inherited
 * StyleImplementor, cast to the scroll style interface. The scroll implementor is released in
 * Dispose before the base class tears down the rest.
 */
using System;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public abstract class ScrollElement : ConstraintContainer, IScrollElement
    {
        private IScrollPropertyImp scrollPropertyImp;
        
        /// <summary>
        /// The new modifier hides the inherited Style, so the parameterless constructor applies
        /// ScrollElementStyle defaults rather than the base container's style.
        /// </summary>
        public new static ScrollElementStyle Style { get; } = new ScrollElementStyle();
        
        /// <summary>
        /// The cast is done at runtime on every access. The third constructor can pass any style
        /// implementor type, so it must resolve to something that implements
        /// IScrollStyleImplementor, or these properties throw InvalidCastException.
        /// </summary>
        private IScrollStyleImplementor ScrollStyleImp => (IScrollStyleImplementor) StyleImplementor;

        public bool HideScrollBar
        {
            get => ScrollStyleImp.HideScrollBar;

            set => ScrollStyleImp.HideScrollBar = value;
        }

        public bool OverscrollEnabled
        {
            get => ScrollStyleImp.OverscrollEnabled;

            set => ScrollStyleImp.OverscrollEnabled = value;
        }

        public ScrollDecelerationRate ScrollDecelerationRate
        {
            get => scrollPropertyImp.ScrollDecelerationRate;

            set => scrollPropertyImp.ScrollDecelerationRate = value;
        }

        public bool ScrollEnabled
        {
            get => scrollPropertyImp.ScrollEnabled;

            set => scrollPropertyImp.ScrollEnabled = value;
        }

        protected ScrollElement() : base(typeof(IScrollStyleImplementor), (IUIElementStyleProxy)Style)
        {
            scrollPropertyImp =
                PropertyImplementorFactory.Instance.MakeProperty<IScrollPropertyImp>(this);
        }

        protected ScrollElement(IUIElementStyleProxy style) : base(typeof(IScrollStyleImplementor), style)
        {
            scrollPropertyImp =
                PropertyImplementorFactory.Instance.MakeProperty<IScrollPropertyImp>(this);
        }

        protected ScrollElement(Type styleImpType, IUIElementStyleProxy style) : base(styleImpType, style)
        {
            scrollPropertyImp =
                PropertyImplementorFactory.Instance.MakeProperty<IScrollPropertyImp>(this);
        }

        /// <summary>
        /// The scroll implementor is disposed and nulled first, and the base dispose then removes
        /// the element from its parent and frees the native element.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                scrollPropertyImp?.Dispose();
                scrollPropertyImp = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The check is equality with one, so once a single child is present, every later add is
        /// dropped silently, with no exception.
        /// </summary>
        public override void AddChild(IUIElement element)
        {
            if (ChildCount == 1)
            {
                return;
            }

            base.AddChild(element);
        }

        /// <summary>
        /// Children of a scroll container get an absolute layout property instead of the
        /// constraint-based one the base container would otherwise assign.
        /// </summary>
        protected override void SetElementLayoutImp(IUIElement element)
        {
            ((ISetLayout) element).LayoutImp =
                LayoutImplementorFactory.Instance.MakeAbsoluteLayoutProperty(element);
        }

        public void ScrollBy(int dx, int dy, bool smoothScroll)
        {
            scrollPropertyImp.ScrollBy(dx, dy, smoothScroll);
        }

        public void ScrollTo(int x, int y, bool smoothScroll)
        {
            scrollPropertyImp.ScrollTo(x, y, smoothScroll);
        }

        public void ScrollToElement(IUIElement element, bool smoothScroll)
        {
            scrollPropertyImp.ScrollToElement(element, smoothScroll);
        }

        public void SetSnappingEnabled(bool enable, int itemSize, int padding, int itemCount)
        {
        }
    }
}
