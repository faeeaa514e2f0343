/*
 * A mutable two-dimensional float coordinate, used as a plain value type.
 */
namespace Cyrodor.UI.Core.API.Structure
{
    public struct Point
    {
        public float X { get; set; }

        public float Y { get; set; }

        public Point(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
