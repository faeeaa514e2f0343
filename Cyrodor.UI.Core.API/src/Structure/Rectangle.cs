/*
 * An immutable float rectangle built from left, top, width and height. Right and Bottom are
 * derived, so (10, 20, 30, 40) gives Right 40 and Bottom 60.
 */
namespace Cyrodor.UI.Core.API.Structure
{
    public struct Rectangle
    {
        public float Bottom { get; }

        public float Height { get; }

        public float Left { get; }

        public float Right { get; }

        public float Top { get; }

        public float Width { get; }

        public Rectangle(float left, float top, float width, float height)
        {
            Left = left;
            Top = top;
            Right = Left + width;
            Bottom = Top + height;
            Width = width;
            Height = height;
        }
    }
}
