/*
 * A motion-sensor rotation source that reports whether it is supported and can be switched on or
 * off, the switch itself returning a bool. It raises orientation events.
 */
using System;

namespace Cyrodor.UI.Core.API.Component
{
    public interface IRotationMotionSensor
    {
        bool ActivateMotionSensor(bool activate);
        event EventHandler<DeviceOrientation> OnMotionSensorRotation;
        bool MotionSensorSupported { get; }
    }
}
