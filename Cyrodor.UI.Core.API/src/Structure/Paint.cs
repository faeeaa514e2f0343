/*
 * A value-type paint description made up of colour, stroke width and paint style.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.Structure
{
    public struct Paint
    {
        public Color Color { get; set; }
        public int StrokeWidth { get; set; }
        public PaintStyle Style { get; set; }
    }
}
