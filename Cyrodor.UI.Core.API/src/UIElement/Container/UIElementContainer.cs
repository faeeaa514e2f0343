using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    /// <summary>
    /// Base for elements holding children: the container implementor keeps the child list and the
    /// native hierarchy, and each subclass gives an added child the layout implementor it places
    /// children with.
    /// </summary>
    public abstract class UIElementContainer : UIElement, IUIElementContainer
    {
        private IContainerPropertyImp containerImp;

        protected UIElementContainer(Type styleImpType, IUIElementStyleProxy style, Dictionary<string, object> createInfo = null) : base(styleImpType, style, createInfo)
        {
            containerImp = PropertyImplementorFactory.Instance.MakeProperty<IContainerPropertyImp>(this);
        }

        protected UIElementContainer(IDisposable nativeView) : base(nativeView)
        {
            containerImp = PropertyImplementorFactory.Instance.MakeProperty<IContainerPropertyImp>(this);
        }

        public int ChildCount => containerImp.ChildCount;

        public bool ClipsToBounds
        {
            get => containerImp.ClipsToBounds;
            set => containerImp.ClipsToBounds = value;
        }

        /// <summary>
        /// The child joins the native hierarchy first, so its layout implementor finds the
        /// container's layout parameters.
        /// </summary>
        public virtual void AddChild(IUIElement element)
        {
            containerImp.AddChild(element);
            SetElementLayoutImp(element);
        }

        public bool Contains(IUIElement element) => containerImp.Contains(element);

        public IUIElement GetChild(int index) => containerImp.GetChild(index);

        public int GetChildIndex(IUIElement element) => containerImp.GetChildIndex(element);

        public void RemoveAllChild()
        {
            containerImp.RemoveAllChild();
        }

        public virtual void RemoveChild(IUIElement element)
        {
            containerImp.RemoveChild(element);
        }

        public void RemoveChildAt(int index)
        {
            containerImp.RemoveChildAt(index);
        }

        /// <summary>
        /// Gives a newly added child the layout implementor of this kind of container.
        /// </summary>
        protected abstract void SetElementLayoutImp(IUIElement element);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The implementor detaches and disposes the children before the container's own
                // native view goes.
                containerImp?.Dispose();
                containerImp = null;
            }

            base.Dispose(disposing);
        }
    }
}
