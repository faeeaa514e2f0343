/*
 * Builds a path from move, line and close commands, then converts it to a native object.
 */
using System;

namespace Cyrodor.UI.Core.API.Structure
{
    public interface IPathTransform : IDisposable
    {
        void ClosePath();
        void LineTo(float x, float y);
        void MoveTo(float x, float y);
        object ToNativePath();
    }
}
