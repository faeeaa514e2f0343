/*
 * Wraps a native barrier object: the constructor asks the component factory for the native element
 * and the property factory for a barrier property implementor, and the write-only
 * ReferenceElements and Type setters pass their values straight to that implementor.
 */
namespace Cyrodor.UI.Core.API.UIElement
{
    using System;
    using Factory;
    using Property.Interface;
    using Property.Interface.Implementor;

    public class BarrierElement : IBarrierElement
    {
        private IBarrierPropertyImp barrierImp;

        public IDisposable NativeElement
        {
            get; // end get keyword.
        } // end property

        public IUIElement[] ReferenceElements
        {
            set
            { 
                this.barrierImp.ReferenceElements = value;
            } // end set keyword.
        } // end property


        public BarrierType Type
        {
            set
            { 
                this.barrierImp.Type = value; 
            } // end set keyword.
        } // end property
    
        public BarrierElement()
        {
            this.NativeElement = ComponentImplementorFactory.Instance.MakeNativeObject(this);
            this.barrierImp = PropertyImplementorFactory.Instance.MakeProperty<IBarrierPropertyImp>(this);

        }

        public void Dispose()
        {
            // The null check and reset make repeated Dispose calls release the implementor only
            // once.
            if (null != this.barrierImp)
            {
                this.barrierImp.Dispose();
                this.barrierImp = null;
            }
        }
    }
}
