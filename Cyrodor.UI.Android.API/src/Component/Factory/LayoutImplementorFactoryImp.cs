/*
 * Builds Android layout property objects for UI elements: each Make method creates a new absolute,
 * constraint or linear layout object, sets its Element to the given element, and returns it
 * through the core interfaces.
 */
using System;
using Cyrodor.UI.Android.API.Property;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;


namespace Cyrodor.UI.Android.API.Component.Factory
{
    public class LayoutImplementorFactoryImp : ILayoutImplementorFactory, IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            // Finalization is skipped once Dispose(true) has run.
            GC.SuppressFinalize(this);
        }

        public ILayoutProperty MakeAbsoluteLayoutProperty(IUIElement element)
        {
            return new AbsoluteLayoutImp{ Element = element };
        }

        public ILayoutProperty MakeConstraintLayoutProperty(IUIElement element)
        {
            return new ConstraintLayoutImp { Element = element };
        }

        public ILinearLayoutProperty MakeLinearLayoutProperty(IUIElement element)
        {
            return new LinearLayoutImp{ Element = element };
        }

        /// <summary>
        /// Does nothing here; an override can release resources, and disposing is true when called
        /// from Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
