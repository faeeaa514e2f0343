/*
 * Derives a portrait or landscape orientation from the accelerometer and magnetic field sensors,
 * separately from the system's own rotation. ActivateMotionSensor clears the smoothing windows and
 * registers this object for both sensors. Each reading replaces the latest values, and once both
 * sensors are known a rotation matrix yields pitch and roll, which are averaged over the last 20
 * readings. The averages decide the orientation, and the event is raised on every successful
 * update, whether or not the orientation changed.
 */
using Android.Hardware;
using Android.Runtime;
using Java.Lang;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.Component;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyrodor.UI.Android.API {
    // ReSharper disable once InconsistentNaming
    public class RotationMotionSensor : Java.Lang.Object, ISensorEventListener, IRotationMotionSensor {
        /// <summary>
        /// Passed as the maximum report latency in microseconds, which lets the system batch events
        /// for up to 60 ms.
        /// </summary>
        private const int MAX_REPORT_LATENCY_US = 60000;
        /// <summary>
        /// Number of readings in each moving-average window.
        /// </summary>
        private const int SMOOTHNESS = 20;

        private readonly IActivityService activityService;
        /// <summary>
        /// GetOrientation fills this with azimuth, pitch and roll in radians, in that order.
        /// </summary>
        private readonly float[] orientationAngles = new float[3];
        private readonly float[] pitches = new float[SMOOTHNESS];
        private readonly float[] rolls = new float[SMOOTHNESS];
        /// <summary>
        /// Holds a 3×3 rotation matrix as nine values, the size GetRotationMatrix and
        /// GetOrientation expect.
        /// </summary>
        private readonly float[] rotationMatrix = new float[9];
        private List<float> accelerometerReadings;
        private float averagePitch;
        private float averageRoll;
        private List<float> magneticReadings;
        private DeviceOrientation orientation;
        private EventHandler<DeviceOrientation> onMotionSensorRotation = (a, b) => { };

        public bool MotionSensorSupported {
            get {
                SensorManager sensorManager = (SensorManager)activityService.Activity.GetSystemService(global::Android.App.Application.SensorService);
                var gyroscope = sensorManager.GetDefaultSensor(SensorType.Accelerometer);
                var magnetometer = sensorManager.GetDefaultSensor(SensorType.MagneticField);

                return gyroscope != null && magnetometer != null;
            }
        }

        public event EventHandler<DeviceOrientation> OnMotionSensorRotation {
            add {
                if (onMotionSensorRotation.GetInvocationList().Contains(value)) return;

                onMotionSensorRotation += value;
            }
            remove { onMotionSensorRotation -= value; }
        }

        public RotationMotionSensor(IActivityService activityService) {
            this.activityService = activityService ?? throw new ArgumentNullException(nameof(activityService));
        }

        public bool ActivateMotionSensor(bool activate) {
            SensorManager sensorManager = (SensorManager)activityService.Activity.GetSystemService(global::Android.App.Application.SensorService);
            var accelerometerSensor = sensorManager.GetDefaultSensor(SensorType.Accelerometer);
            var magnetometerSensor = sensorManager.GetDefaultSensor(SensorType.MagneticField);

            // Returns false, without registering or unregistering anything, when either sensor is
            // missing.
            if (accelerometerSensor == null || magnetometerSensor == null) return false;

            if (activate) {
                // Clearing the windows before registering makes the averages start again from
                // zeros.
                ResetData();
                sensorManager.RegisterListener(this, accelerometerSensor, SensorDelay.Normal, MAX_REPORT_LATENCY_US);
                sensorManager.RegisterListener(this, magnetometerSensor, SensorDelay.Normal, MAX_REPORT_LATENCY_US);
            }
            else {
                sensorManager.UnregisterListener(this);
            }

            return true;
        }

        public void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy) { }

        public void OnSensorChanged(SensorEvent sensorEvent) {
            switch (sensorEvent.Sensor.Type) {
                case SensorType.Accelerometer:
                    // Each reading replaces that sensor's previous one; the orientation is
                    // recalculated after every event.
                    accelerometerReadings = sensorEvent.Values.ToList();

                    break;
                case SensorType.MagneticField:
                    magneticReadings = sensorEvent.Values.ToList();

                    break;
            }

            UpdateOrientationAngles();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                ActivateMotionSensor(false);
                onMotionSensorRotation = (a, b) => { };
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Shifts the window one slot left, appends the new value in whole degrees and returns the
        /// mean of all slots. For example, a window of zeros and a new value of 0.5 radians (28.6°,
        /// rounded to 29) gives 29 / 20 = 1.45, so a fresh window reacts slowly until it fills.
        /// </summary>
        private float AdjustAverage(float value, float[] values) {
            float newValue = (float) System.Math.Round(ConvertToDegrees(value));
            float sum = 0;

            for (int i = 1; i < values.Length; i++) {
                values[i - 1] = values[i];
                sum += values[i];
            }

            if (values.Length > 0) {
                values[values.Length - 1] = newValue;
                sum = (sum + newValue) / values.Length;
            }

            return sum;
        }

        private float ConvertToDegrees(float radians) {
            return (float)(radians * 180f / System.Math.PI);
        }

        private void ResetData() {
            Array.Clear(pitches, 0, pitches.Length);
            Array.Clear(rolls, 0, rolls.Length);

            averagePitch = 0;
            averageRoll = 0;
        }

        private void UpdateOrientationAngles() {
            // Nothing is computed until each sensor has reported at least once.
            if (accelerometerReadings == null || magneticReadings == null) return;

            var success = SensorManager.GetRotationMatrix(rotationMatrix, null,
                accelerometerReadings.ToArray(), magneticReadings.ToArray());

            // GetRotationMatrix returns false when it cannot build a matrix, and the update is
            // then skipped without raising the event.
            if (!success) return;

            SensorManager.GetOrientation(rotationMatrix, orientationAngles);

            averagePitch = AdjustAverage(orientationAngles[1], pitches);
            averageRoll = AdjustAverage(orientationAngles[2], rolls);

            float absolutePitch = System.Math.Abs(averagePitch);
            float absoluteRoll = System.Math.Abs(averageRoll);

            // From Any or Portrait, the device stays portrait while the averaged roll is under
            // 30°; otherwise it is landscape when the pitch is under 30° and portrait beyond that.
            // For example, from portrait a roll of 45° with a pitch of 10° gives landscape.
            if ((orientation == DeviceOrientation.Any ||
                 orientation == DeviceOrientation.Portrait) && absoluteRoll < 30)
                orientation = DeviceOrientation.Portrait;
            else
                orientation = absolutePitch < 30 ? DeviceOrientation.Landscape : DeviceOrientation.Portrait;

            onMotionSensorRotation(this, orientation);
        }
    }
}
