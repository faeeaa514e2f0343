using System;
using System.Linq;
using Android.Content;
using Android.Media;
using Cyrodor.Audio.Core.Route;
using Cyrodor.UI.Android.API;

namespace Cyrodor.Audio.Android.Route
{
    /// <summary>
    /// Turns the system's "audio becoming noisy" broadcast into MediaRouteChanged events. The
    /// broadcast is only received while Enabled is true.
    /// </summary>
    public class RouteChangeDetectorAndroid : IRouteChangeDetector, IDisposable
    {
        readonly AndroidApplicationContext context;

        bool enable;

        IntentFilter noisyFilter;

        // Receivers
        BecomingNoisyReceiver noisyReceiver;

        /// <summary>
        /// Starts as a no-op delegate, so OnReceive can invoke it and GetInvocationList can run
        /// without a null check.
        /// </summary>
        Action<RouteChangeType> mediaRouteChanged = (changeType) => { };

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="RouteChangeDetectorAndroid" />
        ///     class.
        /// </summary>
        /// <param name="context">
        ///     The context.
        /// </param>
        public RouteChangeDetectorAndroid(AndroidApplicationContext context)
        {
            this.noisyReceiver = new BecomingNoisyReceiver(this);
            this.noisyFilter = new IntentFilter(AudioManager.ActionAudioBecomingNoisy);

            this.context = context;
        }

        /// <summary>
        ///     Gets or sets a value indicating whether enabled.
        /// </summary>
        public bool Enabled
        {
            get => this.enable;

            set
            {
                // Keeps registration paired. Android throws when unregistering a receiver that is
                // not registered, so repeated sets must not reach the calls below.
                if (this.enable == value)
                {
                    return;
                }

                this.enable = value;

                if (this.enable)
                {
                    this.context.Application.RegisterReceiver(this.noisyReceiver, this.noisyFilter);
                }
                else
                {
                    this.context.Application.UnregisterReceiver(this.noisyReceiver);
                }
            }
        }

        /// <summary>
        ///     The media route changed event.
        /// </summary>
        public event Action<RouteChangeType> MediaRouteChanged
        {
            add
            {
                // A handler already subscribed is not added again, so each handler runs at most
                // once per broadcast.
                if (!this.mediaRouteChanged.GetInvocationList().Contains(value))
                {
                    this.mediaRouteChanged += value;
                }
            }

            remove => this.mediaRouteChanged -= value;
        }

        /// <summary>
        ///     The dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     The dispose.
        /// </summary>
        /// <param name="disposing">
        ///     The disposing.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unregisters while the receiver is still alive, before it is disposed below.
                this.Enabled = false;

                // Drops all subscribers but keeps a no-op delegate, so a late broadcast does not
                // hit a null delegate.
                this.mediaRouteChanged = (changeType) => { };

                this.noisyFilter?.Dispose();
                this.noisyFilter = null;

                this.noisyReceiver?.Dispose();
                this.noisyReceiver = null;
            }
        }

        #region Nested type: BecomingNoisyReceiver

        /// <summary>
        ///     An android broadcast receiver implementation for the <see cref="RouteChangeDetectorAndroid" /> type.
        /// </summary>
        class BecomingNoisyReceiver : BroadcastReceiver
        {
            RouteChangeDetectorAndroid routeChangedDetector;

            /// <summary>
            ///     Initializes a new instance of the
            ///     <see cref="BecomingNoisyReceiver" />
            ///     class.
            /// </summary>
            /// <param name="detector">
            ///     The <see cref="RouteChangeDetectorAndroid" /> to notify of changes.
            /// </param>
            public BecomingNoisyReceiver(RouteChangeDetectorAndroid detector) => this.routeChangedDetector = detector;

            /// <summary>
            ///     The on receive.
            /// </summary>
            /// <param name="context">
            ///     The Android-supplied context.
            /// </param>
            /// <param name="intent">
            ///     The Android-supplied intent.
            /// </param>
            public override void OnReceive(Context context, Intent intent)
            {
                // Checks the action as well, because OnReceive runs for any intent delivered to
                // this receiver.
                if (AudioManager.ActionAudioBecomingNoisy.Equals(intent.Action))
                {
                    this.routeChangedDetector.mediaRouteChanged(RouteChangeType.BecameNoisy);
                }
            }

            /// <summary>
            ///     The dispose.
            /// </summary>
            /// <param name="disposing">
            ///     The disposing.
            /// </param>
            protected override void Dispose(bool disposing)
            {
                // Clears the back reference so the receiver no longer holds the detector.
                this.routeChangedDetector = null;
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
