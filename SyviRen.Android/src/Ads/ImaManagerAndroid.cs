/*
 * Plays one preroll video ad through the Android IMA SDK and then hands control back through a
 * callback that reports whether an ad played. TryPlayAdAndThen stores the tag URL and callback,
 * resets per-request state, builds the VideoView, display container and loader on first use,
 * requests ads and calls PlayAd. The SDK then calls OnAdsManagerLoaded, OnAdEvent and OnAdError on
 * this instance, which move State forward, while PlayAd acts on whatever state it finds. Most
 * endings go through SetFinished, which resets, sets Finished and invokes the stored callback
 * once. A load timeout posted on the UI queue ends the run with adPlayed false if no Loaded or
 * Started event cancels it first.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Android.OS;
using Com.Google.Ads.Interactivemedia.V3.Api;
using MobileAPI.Additions.Model;
using MobileAPI.Api;
using Log = Android.Util.Log;
using Communication.AppServer;
using Communication.AppServer.ServerLogs;
using Java.Lang;
using SyviRen.Core.Ads;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Android.API.Monitor;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Android.Ads
{
    /// <summary>
    /// Deriving from Java.Lang.Object lets this instance be handed to the Java SDK as the error,
    /// event and loaded listener on both the loader and the manager.
    /// </summary>
    public class ImaManagerAndroid : Java.Lang.Object, IAdEventAdEventListener,
        IAdErrorEventAdErrorListener, IAdsLoaderAdsLoadedListener, IImaManager
    {
        private readonly IActivityMonitor activityMonitor;
        private readonly IBatchLogDataLakeApiWithQueue batchLogger;
        private readonly Context context;
        private readonly ImaOptions options;
        private readonly IPrerollLayerManager prerollLayerManager;
        private readonly ImaSdkFactory sdkFactory;
        private readonly IUIThreadQueue uiThread;
        private IAdDisplayContainer adDisplayContainer;
        private IAdsLoader adsLoader;
        private Com.Google.Ads.Interactivemedia.V3.Api.IAdsManager adsManager;
        private string adsTagUrl;
        private ViewGroup adUiContainer;
        /// <summary>
        /// Non-null from TryPlayAdAndThen until DoNextStep clears it; IsAdActive reads it, so a
        /// null afterAd makes the ad count as inactive throughout.
        /// </summary>
        private AfterAd afterAdDelegate;
        private bool paused;
        /// <summary>
        /// Set by the first PlayAd of a request so the timeout is posted once; OnAdsManagerLoaded
        /// and OnAdError read it to continue a play that was asked for before loading ended.
        /// </summary>
        private bool playRequested;
        /// <summary>
        /// True only between the Started and Completed events; TryTogglePlayPause does nothing
        /// while it is false.
        /// </summary>
        private bool started;
        private ImaManagerState state;
        private VideoView videoPlayer;

        public ImaManagerAndroid(AndroidApplicationContext context,
            IActivityMonitor activityMonitor, IPrerollLayerManager prerollLayerManager,
            IUIThreadQueue uiThread, Communication.AppServer.IAppServerFactory appServerFactory)
        {
            this.context = (Context)(context ?? throw new System.ArgumentNullException("context"));
            this.activityMonitor = activityMonitor ?? throw new System.ArgumentNullException("activityMonitor");
            this.prerollLayerManager = prerollLayerManager ?? throw new System.ArgumentNullException("prerollLayerManager");
            this.uiThread = uiThread ?? throw new System.ArgumentNullException("uiThread");
            batchLogger = appServerFactory.GetApi<IBatchLogDataLakeApiWithQueue, BatchLogDataLakeApi>();
            options = ImaOptions.GetImaOptions();
            // Unsubscribed in Dispose.
            activityMonitor.PropertyChanged += OnActivityMonitorPropertyChanged;
            sdkFactory = ImaSdkFactory.Instance;
        }

        public System.Action<ImaManagerState> OnStateChanged { get; set; }

        public ImaManagerState State
        {
            get => state;
            // Raises OnStateChanged on every assignment, including one that sets the same value
            // again.
            set
            {
                state = value;
                OnStateChanged?.Invoke(state);
            }
        }

        /// <summary>
        /// Returns true when a manager exists and Skip does not throw. Exception here resolves to
        /// Java.Lang.Exception, because System is not imported, so only Java exceptions are caught.
        /// </summary>
        public bool HandleBackPressed()
        {
            if (adsManager == null) return false;
            try
            {
                adsManager.Skip();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Pauses only while a callback is pending, so input after finishing is ignored.
        /// </summary>
        public void HandleBecameNoisy()
        {
            if (!IsAdActive) return;
            adsManager?.Pause();
        }

        public void OnAdError(IAdErrorEvent adErrorEvent)
        {
            var error = adErrorEvent?.Error;
            // An error before the manager loads marks the wrapper FAILED; if play was already
            // requested, PlayAd then takes the FAILED branch, logs a skip and finishes with
            // adPlayed false. A later error while the ad is active finishes it with adPlayed false.
            if (state == ImaManagerState.Preparing)
            {
                State = ImaManagerState.NothingToPlay;
                if (playRequested)
                {
                    adsManager?.DiscardAdBreak();
                    PlayAd();
                }
            }
            else if (IsAdActive)
            {
                SetFinished(adPlayed: false);
            }
            Logs.Error($"IMAManagerAndroid OnAdError: {error?.ErrorCode} - {error?.Message}", "cyrodor_ads");
        }

        public void OnAdEvent(IAdEvent adEvent)
        {
            Logs.Debug(() => "OnAdEvent: " + adEvent, "cyrodor_ads");
            // Only AllAdsCompleted finishes the run with adPlayed true; Completed merely hides the
            // container and waits for it.
            if (adEvent.Type == AdEventAdEventType.AllAdsCompleted)
            {
                SetFinished(adPlayed: true);
            }
            else if (adEvent.Type == AdEventAdEventType.Completed)
            {
                started = false;
                adUiContainer.Visibility = ViewStates.Invisible;
                State = ImaManagerState.Completed;
                batchLogger.QueueLog(new LogPrerollAdCompleted(userSkippedAd: false));
            }
            else if (adEvent.Type == AdEventAdEventType.ContentPauseRequested)
            {
                // PlayAd treats AboutToStart as in progress and leaves it alone.
                State = ImaManagerState.AboutToStart;
            }
            else if (adEvent.Type == AdEventAdEventType.Loaded)
            {
                // Loaded follows the Init call made in PlayAd; the timeout is cancelled here
                // because playback is now up to the SDK.
                uiThread.Cancel(OnLoadTimeout);
                adsManager.Start();
            }
            else if (adEvent.Type == AdEventAdEventType.Paused)
            {
                paused = true;
            }
            else if (adEvent.Type == AdEventAdEventType.Resumed)
            {
                paused = false;
            }
            else if (adEvent.Type == AdEventAdEventType.Skipped)
            {
                // Skipped is visible to OnStateChanged only briefly, since SetFinished immediately
                // sets Finished; the log is queued after the callback has run.
                State = ImaManagerState.Skipped;
                adUiContainer.Visibility = ViewStates.Invisible;
                SetFinished(adPlayed: true);
                batchLogger.QueueLog(new LogPrerollAdCompleted(userSkippedAd: true));
            }
            else if (adEvent.Type == AdEventAdEventType.Started)
            {
                started = true;
                paused = false;
                uiThread.Cancel(OnLoadTimeout);
                adUiContainer.Visibility = ViewStates.Visible;
                State = ImaManagerState.Started;
                batchLogger.QueueLog(new LogPrerollAdStarted());
            }
        }

        public void OnAdsManagerLoaded(IAdsManagerLoadedEvent adsManagerLoadedEvent)
        {
            Logs.Debug(() => "OnAdsManagerLoaded: " + adsManagerLoadedEvent, "cyrodor_ads");
            // A loaded manager is accepted only in response to the request made by RequestAds; one
            // that loads late, after the ad has finished (e.g. on the load timeout), is destroyed.
            if (state != ImaManagerState.Preparing)
            {
                adsManagerLoadedEvent.AdsManager?.Destroy();
                return;
            }
            // Two managers loading for one request throw, since Reset is what clears the field
            // between requests.
            if (adsManager != null)
            {
                throw new Java.Lang.RuntimeException("In onAdsManagerLoaded, adsManager is already initialized");
            }
            adsManager = adsManagerLoadedEvent.AdsManager;
            adsManager.AddAdErrorListener(this);
            adsManager.AddAdEventListener(this);
            State = ImaManagerState.Ready;
            // TryPlayAdAndThen always calls PlayAd after RequestAds, so by the time loading
            // finishes playRequested is normally true and play goes on from Ready.
            if (playRequested) PlayAd();
        }

        public void TryPlayAdAndThen(string adTagUrl, AfterAd afterAd)
        {
            // On SDK level 32 or lower the callback receives false at once, and no state, view or
            // timeout is touched.
            if ((int)Build.VERSION.SdkInt <= 32)
            {
                afterAd?.Invoke(false);
                return;
            }
            adsTagUrl = adTagUrl;
            afterAdDelegate = afterAd;
            // The previous callback has already been replaced without being invoked; Reset then
            // cancels its timeout and destroys its manager.
            Reset();
            // State still holds the value left by the previous request here, because RequestAds
            // has not run yet.
            if (state != ImaManagerState.NothingToPlay)
                prerollLayerManager.Show();
            // Views, display container and loader are created on the first call and reused
            // afterwards; Dispose sets adUiContainer to null.
            if (adUiContainer == null)
            {
                var activity = activityMonitor.CurrentActivity;
                videoPlayer = new VideoView(activity);
                adUiContainer = (ViewGroup)prerollLayerManager.AdContainer.NativeElement;
                var layoutParams = new ConstraintLayout.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                // A value of 0 is the ConstraintLayout parent id, so the player is pinned to all
                // four edges of the ad container.
                layoutParams.LeftToLeft = 0;
                layoutParams.RightToRight = 0;
                layoutParams.TopToTop = 0;
                layoutParams.BottomToBottom = 0;
                videoPlayer.LayoutParameters = layoutParams;
                adUiContainer.AddView(videoPlayer);
                adDisplayContainer = ImaSdkFactory.CreateAdDisplayContainer(adUiContainer,
                    new VideoAdPlayerAdapter(activity, videoPlayer, () => State));
                adsLoader = sdkFactory.CreateAdsLoader(activity, sdkFactory.CreateImaSdkSettings(), adDisplayContainer);
                adsLoader.AddAdErrorListener(this);
                adsLoader.AddAdsLoadedListener(this);
            }
            // RequestAds sets Preparing; PlayAd then only records the request and posts the
            // timeout, and the actual start waits for OnAdsManagerLoaded.
            RequestAds();
            PlayAd();
        }

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first; listener removal and teardown follow only when disposing.
            base.Dispose(disposing);
            if (disposing)
            {
                if (activityMonitor != null) activityMonitor.PropertyChanged -= OnActivityMonitorPropertyChanged;
                Reset();
                prerollLayerManager?.Reset();
                adUiContainer = null;
                adsLoader?.RemoveAdErrorListener(this);
                adsLoader?.RemoveAdsLoadedListener(this);
                (adsLoader as System.IDisposable)?.Dispose();
                adsLoader = null;
                (adDisplayContainer as System.IDisposable)?.Dispose();
                adDisplayContainer = null;
            }
        }

        private bool IsAdActive => afterAdDelegate != null;

        private static bool IsMainThread()
        {
            // Returns false when there is no main looper.
            return Looper.MainLooper != null && Looper.MainLooper.Thread == Java.Lang.Thread.CurrentThread();
        }

        private void DoNextStep(bool adPlayed)
        {
            prerollLayerManager.Hide();
            // The field is cleared before the callback runs, so a callback that starts another ad
            // keeps the new delegate it sets.
            var callback = afterAdDelegate;
            afterAdDelegate = null;
            callback?.Invoke(adPlayed);
        }

        private void OnActivityMonitorPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the move into the background reacts; returning to the foreground does not
            // resume.
            if (e?.PropertyName == nameof(activityMonitor.ApplicationInBackground) &&
                activityMonitor.ApplicationInBackground)
            {
                Logs.Debug(() => $"ApplicationInBackground is video playing: {videoPlayer?.IsPlaying}", "cyrodor_ads");
                adsManager?.Pause();
            }
        }

        private void OnLoadTimeout()
        {
            // Posted by PlayAd and cancelled by Reset, by Loaded and by Started.
            SetFinished(adPlayed: false);
        }

        private void PlayAd()
        {
            switch (state)
            {
                case ImaManagerState.Preparing:
                case ImaManagerState.Ready:
                case ImaManagerState.Skipped:
                case ImaManagerState.Completed:
                case ImaManagerState.Finished:
                    // Example: with LoadTimeoutMs 8000, OnLoadTimeout runs 8000 ms after the first
                    // PlayAd unless Loaded arrives; a zero or negative value posts no timeout.
                    if (!playRequested)
                    {
                        playRequested = true;
                        if (options.LoadTimeoutMs > 0)
                            uiThread.PostDelayed(OnLoadTimeout, options.LoadTimeoutMs);
                    }
                    // Init on the Ready manager leads the SDK to send Loaded, where Start is
                    // called.
                    if (state == ImaManagerState.Ready)
                    {
                        State = ImaManagerState.Starting;
                        var adsRenderingSettings = sdkFactory.CreateAdsRenderingSettings();
                        if (options.DebugPlayAdDelayMs > 0)
                            uiThread.PostDelayed(() =>
                            {
                                // The delayed Init checks the state again, because a finish during
                                // the delay moves it away from Starting and sets adsManager to
                                // null.
                                if (state == ImaManagerState.Starting)
                                    adsManager.Init(adsRenderingSettings);
                            }, options.DebugPlayAdDelayMs);
                        else
                            adsManager.Init(adsRenderingSettings);
                    }
                    break;
                case ImaManagerState.NothingToPlay:
                    // Reached when an error arrived during Preparing, so the skip is logged as an
                    // internal error.
                    batchLogger.QueueLog(new LogPrerollAdSkipped(PrerollAdSkipReason.InternalError));
                    SetFinished(adPlayed: false);
                    break;
                case ImaManagerState.Starting:
                case ImaManagerState.AboutToStart:
                case ImaManagerState.Started:
                    break;
                default:
                    // Reached for any state not listed above.
                    throw new Java.Lang.IllegalStateException($"Invalid call to playAd: IMA wrapper is in the {state.ToString()} state");
            }
        }

        private void RequestAds()
        {
            // Preparing must be set before the request, because OnAdsManagerLoaded destroys any
            // manager that arrives in another state.
            State = ImaManagerState.Preparing;
            var request = sdkFactory.CreateAdsRequest();
            request.AdTagUrl = adsTagUrl;
            // Both lambdas read videoPlayer each time the SDK asks, not at request time.
            request.ContentProgressProvider = new VideoProgressProvider(
                getCurrentTime: () => videoPlayer.CurrentPosition,
                getDuration: () => videoPlayer.Duration);
            adsLoader.RequestAds(request);
        }

        /// <summary>
        /// Clears per-request flags and the load timeout and destroys the manager; the loader and
        /// views survive for reuse.
        /// </summary>
        private void Reset()
        {
            videoPlayer?.StopPlayback();
            videoPlayer?.SetVideoURI(null);
            uiThread.Cancel(OnLoadTimeout);
            playRequested = false;
            started = false;
            adsManager?.RemoveAdErrorListener(this);
            adsManager?.RemoveAdEventListener(this);
            // Listeners are removed before Destroy, so the destroyed manager sends no more
            // callbacks here.
            adsManager?.Destroy();
            adsManager = null;
        }

        private void SetFinished(bool adPlayed)
        {
            Logs.Debug("SetFinished: ", "cyrodor_ads");
            // Reset runs before Finished is set, and the callback runs last, so it sees Finished
            // and no live manager.
            Reset();
            State = ImaManagerState.Finished;
            DoNextStep(adPlayed);
        }

        private void TryTogglePlayPause()
        {
            if (adsManager == null || !started) return;
            if (paused)
            {
                adsManager.Resume();
            }
            else
            {
                adsManager.Pause();
            }
        }

        /// <summary>
        /// Reports the VideoView's position and duration to the SDK as content progress.
        /// </summary>
        private class VideoProgressProvider : Java.Lang.Object, Com.Google.Ads.Interactivemedia.V3.Api.Player.IContentProgressProvider
        {
            private readonly System.Func<long> getCurrentTime;
            private readonly System.Func<long> getDuration;

            public VideoProgressProvider(System.Func<long> getCurrentTime, System.Func<long> getDuration)
            {
                this.getCurrentTime = getCurrentTime;
                this.getDuration = getDuration;
            }

            public Com.Google.Ads.Interactivemedia.V3.Api.Player.VideoProgressUpdate ContentProgress
            {
                get
                {
                    // Example: position 5000 and duration 60000 give an update of (5000, 60000); a
                    // duration of zero or less gives VideoTimeNotReady.
                    if (getDuration() > 0)
                    {
                        return new Com.Google.Ads.Interactivemedia.V3.Api.Player.VideoProgressUpdate(
                            getCurrentTime(), getDuration());
                    }
                    return Com.Google.Ads.Interactivemedia.V3.Api.Player.VideoProgressUpdate.VideoTimeNotReady;
                }
            }
        }
    }
}
