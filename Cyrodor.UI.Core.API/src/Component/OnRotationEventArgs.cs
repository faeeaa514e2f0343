/*
 * Carries the device configuration that a rotation event reports to its handlers.
 */
using System;

namespace Cyrodor.UI.Core.API.Component
{
	public class OnRotationEventArgs : EventArgs
	{
		public DeviceConfig DeviceConfig { get; set; }
	}
}
