/*
 * Reports changes to the system auto-rotate setting through an event, reading the setting from the
 * current activity's content resolver. A content observer on the setting's URI is created when the
 * first handler subscribes and removed when the last one leaves, so no observer stays registered
 * while nobody listens. Subscribing, unsubscribing and Dispose all run under one lock, and each
 * change notification raises the event with a fresh read of the setting.
 */
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Provider;
using Java.Lang;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API.Component;
using System;
using System.Linq;

namespace Cyrodor.UI.Android.API {
    public class AutoRotateDetector : IAutoRotateDetector {
        public event EventHandler<bool> OnAutoRotateToggle {
            add {
                lock (lockObject) {
                    // The same handler is added at most once; a repeated subscription is ignored.
                    if (onAutoRotateToggle.GetInvocationList().Contains(value)) return;

                    onAutoRotateToggle += value;

                    // Registration is tried only while no observer exists, so if it fails it is
                    // tried again on the next new subscription.
                    if (autoRotateContentObserver == null) {
                        RegisterListener();
                    }
                }
            }
            remove {
                lock (lockObject) {
                    onAutoRotateToggle -= value;

                    // A count of 1 means only the no-op default delegate is left, so no real
                    // handler remains.
                    if (autoRotateContentObserver != null && onAutoRotateToggle.GetInvocationList().Count() == 1) {
                        UnregisterListener();
                    }
                }
            }
        }

        /// <summary>
        /// The setting holds 1 when auto-rotate is on; any other value, or a missing setting
        /// (default 0), reads as false.
        /// </summary>
        public bool AutoRotateEnabled =>
            Settings.System.GetInt(activityService.Activity.ContentResolver, Settings.System.AccelerometerRotation, 0) == 1;

        private readonly object lockObject = new object();
        private readonly IActivityService activityService;
        private AutoRotateContentObserver autoRotateContentObserver;

        /// <summary>
        /// Starts as a no-op delegate so it can be invoked without a null check and its invocation
        /// list is never empty.
        /// </summary>
        private EventHandler<bool> onAutoRotateToggle = (a, b) => { };

        public AutoRotateDetector(IActivityService activityService) {
            this.activityService = activityService ?? throw new ArgumentNullException(nameof(activityService));
        }

        public void Dispose() {
            lock (lockObject) {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                onAutoRotateToggle = (a, b) => { };

                if (autoRotateContentObserver != null) {
                    UnregisterListener();
                }
            }
        }

        private ContentResolver ContentResolver => activityService.Activity.ContentResolver;

        private void RegisterListener() {
            var autoRotateSetting = Settings.System.GetUriFor(Settings.System.AccelerometerRotation);
            var looper = Looper.MainLooper;

            // Without the setting's URI or a main looper nothing is registered and the observer
            // stays null.
            if (autoRotateSetting != null && looper != null) {
                // A handler on the main looper makes change callbacks run on the main thread.
                autoRotateContentObserver = new AutoRotateContentObserver(new Handler(looper)) {
                    OnContentChange = () => onAutoRotateToggle(this, AutoRotateEnabled)
                };

                ContentResolver.RegisterContentObserver(
                    autoRotateSetting,
                    false,
                    autoRotateContentObserver
                );
            }
        }

        private void UnregisterListener() {
            ContentResolver.UnregisterContentObserver(autoRotateContentObserver);

            autoRotateContentObserver?.Dispose();
            autoRotateContentObserver = null;
        }

        private class AutoRotateContentObserver : ContentObserver {
            public AutoRotateContentObserver(Handler handler) : base(handler) {
            }

            public Action OnContentChange { get; set; }

            /// <summary>
            /// Returning true also delivers notifications caused by this process's own writes.
            /// </summary>
            public override bool DeliverSelfNotifications() {
                return true;
            }

            public override void OnChange(bool selfChange) {
                OnContentChange?.Invoke();
                base.OnChange(selfChange);
            }

            protected override void Dispose(bool disposing) {
                if (disposing) {
                    OnContentChange = null;
                }

                base.Dispose(disposing);
            }
        }
    }
}
