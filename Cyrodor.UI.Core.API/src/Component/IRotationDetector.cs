/*
 * A disposable rotation detector: its handler has an event-handler signature, and its write-only
 * callback receives a DeviceConfig.
 */
using System;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Component
{
    public interface IRotationDetector : IDisposable
    {
        Action<DeviceConfig> OnRotationDetectedAction { set; }

        void OnRotationDetected(object sender, OnRotationEventArgs eventArgs);
    }
}
