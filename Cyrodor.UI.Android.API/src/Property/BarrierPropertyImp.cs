/*
 * Sets which views a native ConstraintLayout Barrier follows and which side it takes. Both values
 * are written through to the Barrier when set, and neither can be read back.
 */
using System.Linq;
using AndroidX.ConstraintLayout.Widget;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// The elements a barrier follows and the side it takes.
    /// </summary>
    public class BarrierPropertyImp : DisposablePropertyImp<Barrier>, IBarrierPropertyImp
    {
        public IUIElement[] ReferenceElements
        {
            // GetID gives each referenced view an id first when it lacks one, because the barrier
            // holds ids rather than views; the new array replaces any earlier list.
            set => NativeView.ReferencedIds = value.Select(element => element.GetID()).ToArray();
        }

        public BarrierType Type
        {
            set
            {
                switch (value)
                {
                    case BarrierType.Left:
                        NativeView.Type = Barrier.Left;
                        break;
                    case BarrierType.Top:
                        NativeView.Type = Barrier.Top;
                        break;
                    case BarrierType.Right:
                        NativeView.Type = Barrier.Right;
                        break;
                    case BarrierType.Bottom:
                        NativeView.Type = Barrier.Bottom;
                        break;
                    case BarrierType.Start:
                        NativeView.Type = Barrier.Start;
                        break;
                    // End, and any value not matched above, falls here.
                    default:
                        NativeView.Type = Barrier.End;
                        break;
                }
            }
        }
    }
}
