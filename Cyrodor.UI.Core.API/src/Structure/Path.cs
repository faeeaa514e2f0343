/*
 * Builds a drawing path by forwarding MoveTo, LineTo and ClosePath to an IPathTransform taken from
 * the service locator, and exposes the path's native form.
 */
using System;
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.UI.Core.API.Structure
{
    public class Path : IDisposable
    {
        private IPathTransform pathTransform = ServiceLocator.GetService<IPathTransform>();

        public object NativePath => pathTransform?.ToNativePath();

        public void ClosePath()
        {
            pathTransform.ClosePath();
        }

        public void Dispose()
        {
            // After Dispose, NativePath returns null, while the drawing calls throw because the
            // transform is null.
            pathTransform?.Dispose();
            pathTransform = null;
        }

        public void LineTo(float x, float y)
        {
            pathTransform.LineTo(x, y);
        }

        public void MoveTo(float x, float y)
        {
            pathTransform.MoveTo(x, y);
        }
    }
}
