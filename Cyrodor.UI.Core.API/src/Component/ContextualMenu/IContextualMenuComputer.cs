/*
 * Places a contextual menu and its indicator shape. Anchor, base container, menu container,
 * indicator and offset are settable. UpdatePositionsValue takes no arguments, so it can only work
 * from those properties, and the read-only menu position, indicator position and indicator
 * orientation sit beside it. DrawIndicator paints the indicator with a background, a border color
 * and an integer border width.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Component.ContextualMenu
{
    /// <summary>
    /// The four directions the indicator can take, one per side.
    /// </summary>
    public enum IndicatorOrientation
    {
        Down,
        Left,
        Right,
        Up
    }

    public interface IContextualMenuComputer
    {
        Point ContextMenuPosition { get; }

        IndicatorOrientation IndicatorOrientation { get; }
        Point IndicatorPosition { get; }

        IAnchor Anchor { get; set; }
        IUIElementContainer BaseContainer { get; set; }
        IUIElementContainer ContextMenu { get; set; }
        IShapeElement Indicator { get; set; }
        float Offset { get; set; }

        void DrawIndicator(Color backgroundColor, Color borderColor, int borderWidth);
        void UpdatePositionsValue();
    }
}
