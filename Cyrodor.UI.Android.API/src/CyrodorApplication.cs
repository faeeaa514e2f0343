/*
 * Serves as an application base class that tracks the current activity through an
 * IActivityMonitor, turns the monitor's background-state changes into OnEnterBackground and
 * OnEnterForeground calls, stores view models by key, and raises OnRotation when the
 * configuration's orientation changes. SetCurrentActivity must run before
 * CheckForBackgroundApplication or RemoveCurrentActivity, since those use the monitor that
 * SetCurrentActivity fetches from the service locator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Content.Res;
using Android.Runtime;
using Cyrodor.UI.Android.API.Monitor;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.ViewModel;
using Activity = Android.App.Activity;
using Application = Android.App.Application;

namespace Cyrodor.UI.Android.API {
    /// <summary>
    /// <para>
    /// Base for android application, replaces <see cref="Application"/>.
    /// </para>
    /// 
    /// <para>
    /// On orientation change <see cref="OnRotation"/> is raised from <see cref="CyrodorApplication.OnConfigurationChanged(Configuration)"/>.
    /// </para>
    /// </summary>
    /// <seealso cref="Application" />
    [Register("cyrodor/ui/android/api/CyrodorApplication")]
    public abstract class CyrodorApplication : Application, IStoreViewModel {
        private IActivityMonitor activityMonitor;
        /// <summary>
        /// Starts at the enum's default value, so the first configuration change that carries a set
        /// orientation raises OnRotation.
        /// </summary>
        private Orientation currentOrientation;
        private readonly Dictionary<string, Core.API.ViewModel.Model> viewModels = new Dictionary<string, Core.API.ViewModel.Model>();
        /// <summary>
        /// A no-op default lets the event be raised without a null check.
        /// </summary>
        private EventHandler<OnRotationEventArgs> onRotation = (a, b) => { };

        public event EventHandler<OnRotationEventArgs> OnRotation {
            add {
                // Subscribing the same handler twice is ignored.
                if (onRotation.GetInvocationList().Contains(value)) return;

                onRotation += value;
            }
            remove {
                onRotation -= value;
            }
        }

        protected CyrodorApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void SetCurrentActivity(Activity activity) {
            // Unsubscribes from the previous monitor first, so the handler is not attached twice
            // when the locator returns the same instance.
            if (activityMonitor != null) {
                activityMonitor.PropertyChanged -= ActivityMonitorOnPropertyChanged;
            }

            activityMonitor = ServiceLocator.GetService<IActivityMonitor>();
            activityMonitor.PropertyChanged += ActivityMonitorOnPropertyChanged;

            // Assigned after subscribing, so a property change caused by this assignment reaches
            // the handler.
            activityMonitor.CurrentActivity = activity;
        }

        public void CheckForBackgroundApplication() {
            activityMonitor.CheckForBackgroundApplication();
        }

        public void RemoveCurrentActivity(Activity activity) {
            // Clears the activity only if it is still the current one, so a late call from an
            // older activity does not clear a newer one.
            if (activity != activityMonitor.CurrentActivity) return;

            activityMonitor.CurrentActivity = null;
        }

        /// <summary>Stores a global <see cref="Core.API.ViewModel.Model"/> under the specified key.</summary>
        /// <param name="key">Unique identifier for specified <see cref="Core.API.ViewModel.Model"/></param>
        /// <param name="viewModel"> Instance of <see cref="Core.API.ViewModel.Model"/></param>
        protected void SetViewModel(string key, Core.API.ViewModel.Model viewModel) {
            // A null key is ignored; a duplicate key makes Dictionary.Add throw, so an existing
            // entry must be removed first.
            if (key == null) return;
            lock (viewModels) {
                viewModels.Add(key, viewModel);
            }
        }

        public Core.API.ViewModel.Model GetViewModel(string key) {
            lock (viewModels) {
                if (key != null && viewModels.TryGetValue(key, out var viewModel)) {
                    return viewModel;
                }
            }

            return null;
        }

        public void RemoveViewModel(string key) {
            if (key != null) {
                lock (viewModels) {
                    viewModels.Remove(key);
                }
            }
        }

        public override void OnConfigurationChanged(Configuration newConfig) {
            // Only an orientation change raises OnRotation; every other configuration change just
            // passes through to the base class.
            if (currentOrientation != newConfig.Orientation) {
                currentOrientation = newConfig.Orientation;
                var deviceConfigWrapper = new DeviceConfigWrapper(Resources);
                onRotation(this, new OnRotationEventArgs { DeviceConfig = deviceConfigWrapper});
            }

            base.OnConfigurationChanged(newConfig);
        }

        public abstract Core.API.ViewModel.Model CreateViewModel(string key, Type viewModelType);

        protected virtual void OnEnterBackground() {}

        protected virtual void OnEnterForeground() {}

        private void ActivityMonitorOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs) {
            // Other property changes on the monitor are ignored.
            if (propertyChangedEventArgs.PropertyName == nameof(IActivityMonitor.ApplicationInBackground)) {
                if (activityMonitor.ApplicationInBackground) {
                    OnEnterBackground();
                } else {
                    OnEnterForeground();
                }
            }
        }
    }
}
