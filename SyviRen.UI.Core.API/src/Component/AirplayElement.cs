/*
 * A fixed 22-by-22 element with no border or corner rounding, centered vertically, with a right
 * margin of 8.
 */
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.UI.Core.API.Component
{
    public class AirplayElement : UIElement
    {
        public AirplayElement()
        {
            CornerRadius = 0f;
            BorderWidth = 0;

            Height = 22;
            Width = 22;

            VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.CENTER;
            MarginRight = 8;
        }
    }
}
