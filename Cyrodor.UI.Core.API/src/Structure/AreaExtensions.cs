namespace Cyrodor.UI.Core.API.Structure
{
    /// <summary>
    /// Geometry helpers for Rectangle.
    /// </summary>
    public static class AreaExtensions
    {
        /// <summary>
        /// Evaluates a Point to determine if it is within the bounds of this face 
        /// </summary>
        /// <param name="rectangle">Rectangle to extend</param>
        /// <param name="point">Point to evaluate</param>
        /// <returns>true if the point is within the bounds of the face</returns>
        public static bool IsPointInside(this Rectangle rectangle, Point point) =>
            point.X >= rectangle.Left && point.X <= rectangle.Right && point.Y >= rectangle.Top && point.Y <= rectangle.Bottom;
    }
}
