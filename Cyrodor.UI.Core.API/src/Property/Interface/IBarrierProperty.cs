/*
 * A constraint barrier defined by write-only reference elements and a side; BarrierType covers
 * both absolute sides and start/end sides.
 */
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public enum BarrierType
    {
        Left,
        Top,
        Right,
        Bottom,
        End,
        Start
    }

    public interface IBarrierProperty
    {
        IUIElement[] ReferenceElements { set; }

        BarrierType Type { set; }
    }
}
