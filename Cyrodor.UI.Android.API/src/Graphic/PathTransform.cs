using System;
using Android.Graphics;
using Path = Android.Graphics.Path;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Structure;

namespace Cyrodor.UI.Android.API.Graphic
{
    /// <summary>
    /// Generic path that stores commands for drawing shapes using android.graphics.Path
    /// </summary>
    public class PathTransform : IPathTransform, IDisposable
    {
		/// <summary>
		/// Android-specific path stores commands for drawing shapes on a canvas
		/// </summary>
        private Path nativePath;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Cyrodor.UI.Android.API.Graphic.PathTransform"/> class
		/// </summary>
        public PathTransform ()
        {
            // Each instance owns its native path; Dispose releases it, after which the path
            // methods throw.
            this.nativePath = new Path ();
        }

        /// <summary>
        /// Close method connects the last point with the first one of the Path
        /// </summary>
        public void ClosePath()
        {
            this.nativePath.Close ();
        }

        /// <summary>
        /// Dispose method disposes non-managed objects
        /// </summary>
        public void Dispose ()
        {
            this.nativePath?.Dispose ();
            this.nativePath = null;
        }

        /// <summary>
        /// LineTo method appends new lines relative to the last point
        /// </summary>
        public void LineTo(float x, float y)
        {
            // Coordinates come in density-independent units and are stored in pixels, so the path
            // matches the screen density at the time it is built.
            this.nativePath.LineTo (x.ConvertDpToPixels (), y.ConvertDpToPixels ());
        }

        /// <summary>
        /// MoveTo method appends new starting coordinates (doesn't add lines)
        /// </summary>
        public void MoveTo(float x, float y)
        {
            this.nativePath.MoveTo (x.ConvertDpToPixels (), y.ConvertDpToPixels ());
        }

        /// <summary>
        /// ToNativePath method gives you Path object
        /// </summary>
		public object ToNativePath ()
		{
			// The live path is returned, not a copy, so it becomes unusable once this instance is
			// disposed; after Dispose this returns null.
			return this.nativePath;
		}
	}
}
