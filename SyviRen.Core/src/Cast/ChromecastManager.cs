/*
 * Lists the MediaRouter routes that support Cast remote playback as Chromecast device items and
 * reports route changes as device events. StartDiscovery must run first. It gets the router,
 * builds the selector that GetChromecastDevices filters with, and registers this object as the
 * router callback, which lets the route overrides raise OnDeviceAdded, OnDeviceUpdated and
 * OnDeviceRemoved. Session start, end and start-failure notices from the Cast context reach
 * subscribers as the three session events. Connect and Disconnect pass straight to the context,
 * with a route Id used as the device id.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.MediaRouter.Media;
using Android.Gms.Cast;

using Cyrodor.UI.Core.API.Service;
using Cyrodor.Chromecast.Context;
using Cyrodor.UI.Android.API.Service;
using Android.Content;

namespace SyviRen.Core.Cast {
    /// <summary>
    /// Wraps the MediaRouter routes for remote-playback-capable Cast receivers and forwards session
    /// events without their codes.
    /// </summary>
    public class ChromecastManager : MediaRouter.Callback, IChromecastManager {
        private readonly IActivityService activityService;
        private readonly IChromecastContext chromecastContext;

        /// <summary>
        /// Null until StartDiscovery runs. StopDiscovery does not clear it, so GetChromecastDevices
        /// still lists the router's routes after discovery stops.
        /// </summary>
        private MediaRouter mMediaRouter;
        private readonly InstanceHolder instanceHolder = new InstanceHolder();

        public event System.Action<CastDeviceItem> OnDeviceAdded;
        public event System.Action<CastDeviceItem> OnDeviceRemoved;
        public event System.Action<CastDeviceItem> OnDeviceUpdated;
        public event System.Action OnSessionEnded;
        public event System.Action OnSessionStarted;
        public event System.Action OnSessionStartedFailed;

        public ChromecastManager(IActivityService activityService, IChromecastContext chromecastContext) {
            this.activityService = instanceHolder.Hold(activityService);
            this.chromecastContext = instanceHolder.Hold(chromecastContext);

            this.chromecastContext.SessionFailedToStart += OnSessionFailedToStart;
            this.chromecastContext.SessionEnded += OnCastSessionEnded;
            this.chromecastContext.SessionStarted += OnCastSessionStarted;
        }

        public CastState CastState {
            // Falls back to NoDevicesAvailable only when the context is null. Otherwise it reports
            // the context's own state.
            get => chromecastContext?.CastState ?? CastState.NoDevicesAvailable;
        }

        /// <summary>
        /// Null until StartDiscovery builds it. Each StartDiscovery call replaces it with a new
        /// selector that has the same remote-playback category.
        /// </summary>
        public MediaRouteSelector MediaRouteSelector { get; private set; }

        public void Connect(string routeId) {
            chromecastContext.Connect(routeId);
        }

        public void Disconnect() {
            chromecastContext.Disconnect(true);
        }

        /// <summary>
        /// Empty until StartDiscovery has obtained the router.
        /// </summary>
        public IList<CastDeviceItem> GetChromecastDevices() {
            List<CastDeviceItem> castDevices = new();
            if(mMediaRouter != null) {
                foreach(MediaRouter.RouteInfo route in mMediaRouter.Routes) {
                    // Filters here because the router's Routes can include routes that lack the
                    // remote-playback category, such as the device's own route.
                    if(route.MatchesSelector(MediaRouteSelector)) {
                        castDevices.Add(ConvertToCastDeviceItem(route));
                    }
                }
            }
            return castDevices;
        }

        public override void OnRouteAdded(MediaRouter router, MediaRouter.RouteInfo route) {
            // A new item is built on every callback. Consumers match items by Id, not by
            // reference.
            OnDeviceAdded?.Invoke(ConvertToCastDeviceItem(route));
        }

        public override void OnRouteChanged(MediaRouter router, MediaRouter.RouteInfo route) {
            OnDeviceUpdated?.Invoke(ConvertToCastDeviceItem(route));
        }

        public override void OnRouteRemoved(MediaRouter router, MediaRouter.RouteInfo route) {
            // The item is built from the removed route only to carry its Id. CastDeviceManager
            // removes the matching entry by that Id.
            OnDeviceRemoved?.Invoke(ConvertToCastDeviceItem(route));
        }

        /// <summary>
        /// Route selection is not acted on here. Subscribers learn about sessions only through the
        /// context events.
        /// </summary>
        public override void OnRouteSelected(MediaRouter router, MediaRouter.RouteInfo route, int reason) {}

        public void StartDiscovery() {
            // Uses the current activity. If it is null, the router and callback steps are skipped
            // through the null-conditional calls.
            mMediaRouter = MediaRouter.GetInstance(activityService?.Activity);
            MediaRouteSelector = new MediaRouteSelector.Builder()
                .AddControlCategory(CastMediaControlIntent.CategoryForRemotePlayback())
                .Build();

            // Active scan keeps the router probing for receivers, not only reporting routes that
            // are already known.
            mMediaRouter?.AddCallback(MediaRouteSelector, this, MediaRouter.CallbackFlagPerformActiveScan);
        }

        public void StopDiscovery() {
            // Route events stop arriving, but the router and selector are kept, so a later
            // StartDiscovery registers again.
            mMediaRouter?.RemoveCallback(this);
        }

        /// <summary>
        /// Detaches from the context so no session notice is forwarded once this object is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                chromecastContext.SessionFailedToStart -= OnSessionFailedToStart;
                chromecastContext.SessionEnded -= OnCastSessionEnded;
                chromecastContext.SessionStarted -= OnCastSessionStarted;
            }
        }

        /// <summary>
        /// The route Id is what is later passed to Connect.
        /// </summary>
        private CastDeviceItem ConvertToCastDeviceItem(MediaRouter.RouteInfo routeInfo) {
            return new CastDeviceItem {
                Id = routeInfo.Id,
                Name = routeInfo.Name,
                PlaybackType = PlaybackType.Chromecast
            };
        }

        private void OnCastSessionEnded(int code) {
            OnSessionEnded?.Invoke();
        }

        private void OnCastSessionStarted() {
            OnSessionStarted?.Invoke();
        }

        private void OnSessionFailedToStart(int code) {
            OnSessionStartedFailed?.Invoke();
        }
    }
}
