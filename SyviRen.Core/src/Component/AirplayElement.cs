/*
 * Presets a UI element with a height of 50, no border or corner rounding, start-aligned
 * horizontally, vertically centred, and a left margin of 15.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Property.Interface;

namespace SyviRen.Core.Component
{
    public class AirplayElement : UIElement
    {
        public AirplayElement()
        {
            CornerRadius = 0;
            BorderWidth = 0;
            Height = 50;
            HorizontalLayoutGravity = LayoutGravity.Start;
            VerticalLayoutGravity = LayoutGravity.Center;
            MarginLeft = 15;
        }
    }
}
