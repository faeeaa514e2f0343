/*
 * Graphic styling for an element: background, border color and width, corner radius, gradient, and
 * which corners carry the radius.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    /// <summary>
    /// A flags enum: All is 15, the union of the four corners, and TopLeft | BottomRight is 9.
    /// </summary>
    [System.Flags]
    public enum Corners
    {
        TopLeft = 1 << 0,
        TopRight = 1 << 1,
        BottomLeft = 1 << 2,
        BottomRight = 1 << 3,
        All = TopLeft | TopRight | BottomLeft | BottomRight
    }

    public interface IGraphicProperty
    {
        Color BackgroundColor { get; set; }
        Color BorderColor { get; set; }
        int BorderWidth { get; set; }
        float CornerRadius { get; set; }
        GradientInfo GradientInfo { get; set; }
        Corners CornersWithRadius { get; set; }
    }
}
