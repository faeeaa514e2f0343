/*
 * Forwards the device configuration from each rotation event to a settable callback; disposing
 * clears the callback so later events do nothing.
 */
using System;

namespace Cyrodor.UI.Core.API.Component
{
	public class RotationDetector : IRotationDetector
	{
		public Action<DeviceConfig> OnRotationDetectedAction { private get; set; }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void OnRotationDetected(object sender, OnRotationEventArgs eventArgs)
		{
			var deviceConfig = eventArgs.DeviceConfig;
			// Skipped when no callback is set or after disposal.
			OnRotationDetectedAction?.Invoke(deviceConfig);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				OnRotationDetectedAction = null;
			}
		}
	}
}
