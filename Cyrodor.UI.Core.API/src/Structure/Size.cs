/*
 * A mutable float pair of width and height; the constructor takes width first.
 */
namespace Cyrodor.UI.Core.API.Structure
{
    public struct Size
    {
        public float Height { get; set; }

        public float Width { get; set; }

        public Size(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }
}
