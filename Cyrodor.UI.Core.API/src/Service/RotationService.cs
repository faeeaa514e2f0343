/*
 * Gathers rotation-related components behind one service. Auto-rotate and motion-sensor events are
 * forwarded straight to their detectors, and the supported orientation is delegated to the
 * orientation manager. The service keeps its own DeviceConfig. The rotation detector's callback,
 * set in the constructor, stores each new config and then raises OnRotation. Dispose clears that
 * callback and all OnRotation subscribers.
 */
using System;
using System.Linq;
using Cyrodor.UI.Core.API.Component;

namespace Cyrodor.UI.Core.API.Service
{
	public class RotationService : IRotationService
	{
		private readonly IAutoRotateDetector autoRotateDetector;

		private readonly IOrientationManager orientationManager;
		private readonly IRotationDetector rotationDetector;
		private readonly IRotationMotionSensor rotationMotionSensor;

		/// <summary>
		/// An empty delegate, so the rotation callback can raise it without a null check.
		/// </summary>
		private EventHandler<OnRotationEventArgs> onRotation = delegate { };

        public RotationService(DeviceConfig initialDeviceConfig, IOrientationManager orientationManager, IRotationDetector rotationDetector, IRotationMotionSensor rotationMotionSensor, IAutoRotateDetector autoRotateDetector)
		{
			DeviceConfig = initialDeviceConfig ?? throw new ArgumentNullException(nameof(initialDeviceConfig));
			this.orientationManager = orientationManager ?? throw new ArgumentNullException(nameof(orientationManager));
			this.rotationMotionSensor = rotationMotionSensor ?? throw new ArgumentNullException(nameof(rotationMotionSensor));
			this.autoRotateDetector = autoRotateDetector ?? throw new ArgumentNullException(nameof(autoRotateDetector));
            this.rotationDetector = rotationDetector ?? throw new ArgumentNullException(nameof(rotationDetector));
			this.rotationDetector.OnRotationDetectedAction = (config) =>
			{
				// DeviceConfig is updated before subscribers run, so handlers that read it see the
				// new config.
				DeviceConfig = config;
				onRotation(this, new OnRotationEventArgs { DeviceConfig = config });
			};
		}

		public bool AutoRotateEnabled => autoRotateDetector.AutoRotateEnabled;

		public bool MotionSensorSupported => rotationMotionSensor.MotionSensorSupported;

		public DeviceConfig DeviceConfig { get; private set; }

		public DeviceOrientation SupportedOrientation
		{
			get => orientationManager.SupportedOrientation;
			set => orientationManager.SupportedOrientation = value;
		}

		/// <summary>
		/// Add and remove pass straight through, so these subscribers live on the detector rather
		/// than on this service, and Dispose does not clear them.
		/// </summary>
		public event EventHandler<bool> OnAutoRotateToggle
		{
			add => autoRotateDetector.OnAutoRotateToggle += value;
			remove => autoRotateDetector.OnAutoRotateToggle -= value;
		}

		public event EventHandler<DeviceOrientation> OnMotionSensorRotation
		{
			add => rotationMotionSensor.OnMotionSensorRotation += value;
			remove => rotationMotionSensor.OnMotionSensorRotation -= value;
		}

		public event EventHandler<OnRotationEventArgs> OnRotation
		{
			add
			{
				// A handler that is already registered is not added a second time.
				if (onRotation.GetInvocationList().Contains(value))
					return;
				onRotation += value;
			}
			remove => onRotation -= value;
		}

		public bool ActivateMotionSensor(bool activate)
		{
			return rotationMotionSensor.ActivateMotionSensor(activate);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}

		    // Clearing the callback stops the detector from updating this disposed service or
		    // raising its event.
		    rotationDetector.OnRotationDetectedAction = null;
			onRotation = delegate { };
		}
	}
}
