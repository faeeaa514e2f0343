/*
 * UIElementAbsoluteContainer is a general-purpose container whose constructors forward to
 * UIElementContainer with a default or supplied style. By default it uses the base style
 * implementor type. Its only behaviour of its own is choosing the layout property that each child
 * receives when the child is attached.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public class UIElementAbsoluteContainer : UIElementContainer
    {
        public static IUIElementStyleProxy Style { get; } = new UIElementStyle();

        public UIElementAbsoluteContainer() : base(typeof(Style.Interface.Implementor.IUIElementStyleImplementor), Style)
        {
        }

        public UIElementAbsoluteContainer(IUIElementStyleProxy style) : base(typeof(Style.Interface.Implementor.IUIElementStyleImplementor), style)
        {
        }

        protected UIElementAbsoluteContainer(Type styleImpType, IUIElementStyleProxy style, Dictionary<string, object> createInfo = null) : base(styleImpType, style, createInfo)
        {
        }

        protected UIElementAbsoluteContainer(Type styletypeImp, IUIElementStyleProxy style) : base(styletypeImp, style)
        {
        }

        protected UIElementAbsoluteContainer(IDisposable nativeView) : base(nativeView)
        {
        }

        /// <summary>
        /// Each child gets a constraint layout property from the factory. Assigning it through
        /// ISetLayout makes the child replay its cached size, gravity and positioning settings onto
        /// that layout.
        /// </summary>
        protected override void SetElementLayoutImp(IUIElement element)
        {
            ((ISetLayout) element).LayoutImp =
                LayoutImplementorFactory.Instance.MakeConstraintLayoutProperty(element);
        }
    }
}
