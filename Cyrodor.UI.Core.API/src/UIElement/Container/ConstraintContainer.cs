/*
 * Builds a container whose children are placed by constraints. Each constructor hands its style or
 * native view to the base container, then asks PropertyImplementorFactory for an
 * IConstraintContainerPropertyImp bound to this instance. The base container lays out ordinary
 * children, and SetElementLayoutImp gives each one a constraint layout. Guideline and barrier
 * overloads skip that path and go straight to the property implementor.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    /// <summary>
    /// Container that places children by constraints; guidelines and barriers are added through the
    /// constraint implementor and not as ordinary children.
    /// </summary>
    public class ConstraintContainer : UIElementContainer, IConstraintContainerElement
    {
        /// <summary>
        /// Shared static style that the parameterless constructor passes to the base, so every
        /// instance built that way uses this one style object.
        /// </summary>
        public static IUIElementStyleProxy Style { get; } = new UIElementStyle();

        /// <summary>
        /// Assigned in every constructor only after the base constructor has returned, so
        /// base-class code run during construction sees it still null.
        /// </summary>
        private IConstraintContainerPropertyImp constraintContainerPropertyImp;

        public ConstraintContainer() : base(typeof(Style.Interface.Implementor.IUIElementStyleImplementor), Style)
        {
            constraintContainerPropertyImp =
                PropertyImplementorFactory.Instance.MakeProperty<IConstraintContainerPropertyImp>(this);
        }

        public ConstraintContainer(IUIElementStyleProxy style) : base(typeof(Style.Interface.Implementor.IUIElementStyleImplementor), style)
        {
            constraintContainerPropertyImp =
                PropertyImplementorFactory.Instance.MakeProperty<IConstraintContainerPropertyImp>(this);
        }

        /// <summary>
        /// createInfo defaults to null and goes to the base unchanged, letting subclasses choose
        /// their own style implementor type.
        /// </summary>
        protected ConstraintContainer(Type styleImpType, IUIElementStyleProxy style, Dictionary<string, object> createInfo = null) : base(styleImpType, style, createInfo)
        {
            constraintContainerPropertyImp =
                PropertyImplementorFactory.Instance.MakeProperty<IConstraintContainerPropertyImp>(this);
        }

        protected ConstraintContainer(Type styletypeImp, IUIElementStyleProxy style) : base(styletypeImp, style)
        {
            constraintContainerPropertyImp =
                PropertyImplementorFactory.Instance.MakeProperty<IConstraintContainerPropertyImp>(this);
        }

        /// <summary>
        /// Wraps an existing native view, so no style proxy or style implementor type is given.
        /// </summary>
        protected ConstraintContainer(IDisposable nativeView) : base(nativeView)
        {
            constraintContainerPropertyImp =
                PropertyImplementorFactory.Instance.MakeProperty<IConstraintContainerPropertyImp>(this);
        }

        /// <summary>
        /// Each child added here gets a constraint layout, so size and gravity values go to
        /// constraint rules.
        /// </summary>
        protected override void SetElementLayoutImp(IUIElement element)
        {
            ((ISetLayout) element).LayoutImp =
                LayoutImplementorFactory.Instance.MakeConstraintLayoutProperty(element);
        }

        /// <summary>
        /// Uses the property implementor, so the guideline gets no layout implementor from
        /// SetElementLayoutImp.
        /// </summary>
        public void AddChild(IGuidelineElement guideline)
        {
            constraintContainerPropertyImp.AddChild(guideline);
        }

        public void AddChild(IBarrierElement barrier)
        {
            constraintContainerPropertyImp.AddChild(barrier);
        }
    }
}
