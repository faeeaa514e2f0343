/*
 * Abstract description of the device screen: subclasses supply orientation and size, and
 * subclasses release resources by overriding Dispose(bool). Equals compares the three values, and
 * ToString formats them, e.g. "<{Orientation} 1080 x 1920>".
 */
using System;

namespace Cyrodor.UI.Core.API
{
	public abstract class DeviceConfig : IDisposable
	{
		public abstract DeviceOrientation Orientation { get; }
		public abstract int ScreenHeight { get; }
		public abstract int ScreenWidth { get; }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// This is an overload, not an override of object.Equals, so code that uses default
		/// equality still compares references.
		/// </summary>
		public bool Equals(DeviceConfig config)
		{
			if(config == null)
				return false;

			return Orientation == config.Orientation &&
				ScreenWidth == config.ScreenWidth &&
				ScreenHeight == config.ScreenHeight;
		}

		public override string ToString()
		{
			return "<" + Orientation.ToString() + " " + ScreenWidth + " x " + ScreenHeight + ">";
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
