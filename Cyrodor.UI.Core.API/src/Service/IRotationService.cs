/*
 * Combines orientation, motion sensing and auto-rotate detection, and adds device configuration
 * and a rotation event.
 */
using System;

using Cyrodor.UI.Core.API.Component;

namespace Cyrodor.UI.Core.API.Service
{
    public interface IRotationService : IOrientationManager, IRotationMotionSensor, IAutoRotateDetector
    {
        DeviceConfig DeviceConfig { get; }
        event EventHandler<OnRotationEventArgs> OnRotation;
    }
}
