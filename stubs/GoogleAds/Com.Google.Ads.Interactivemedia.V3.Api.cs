// Stand-in for the Google IMA SDK (video pre-roll ads): there is no ad server here, so every ad request ends in a "no ads" error and no ad is shown.
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Com.Google.Ads.Interactivemedia.V3.Api.Player;

namespace Com.Google.Ads.Interactivemedia.V3.Api
{
    public enum AdEventAdEventType { AllAdsCompleted, Completed, ContentPauseRequested, Loaded, Paused, Resumed, Skipped, Started }

    public interface IAdEvent : IJavaObject
    {
        AdEventAdEventType Type { get; }
    }

    public sealed class AdError : Java.Lang.Exception
    {
        public AdError(int errorCode, string message) : base(message) { ErrorCode = errorCode; }

        public int ErrorCode { get; }
    }

    public interface IAdErrorEvent : IJavaObject
    {
        AdError Error { get; }
    }

    public interface IAdEventAdEventListener : IJavaObject
    {
        void OnAdEvent(IAdEvent adEvent);
    }

    public interface IAdErrorEventAdErrorListener : IJavaObject
    {
        void OnAdError(IAdErrorEvent adErrorEvent);
    }

    public interface IAdsManagerLoadedEvent : IJavaObject
    {
        IAdsManager AdsManager { get; }
    }

    public interface IAdsLoaderAdsLoadedListener : IJavaObject
    {
        void OnAdsManagerLoaded(IAdsManagerLoadedEvent adsManagerLoadedEvent);
    }

    public interface IAdsRenderingSettings : IJavaObject { }

    public interface IImaSdkSettings : IJavaObject { }

    public interface IAdDisplayContainer : IJavaObject { }

    public interface IAdsRequest : IJavaObject
    {
        string AdTagUrl { get; set; }
        IContentProgressProvider ContentProgressProvider { get; set; }
    }

    public interface IAdsManager : IJavaObject
    {
        void AddAdErrorListener(IAdErrorEventAdErrorListener listener);
        void AddAdEventListener(IAdEventAdEventListener listener);
        void RemoveAdErrorListener(IAdErrorEventAdErrorListener listener);
        void RemoveAdEventListener(IAdEventAdEventListener listener);
        void Init(IAdsRenderingSettings settings);
        void Start();
        void Pause();
        void Resume();
        void Skip();
        void DiscardAdBreak();
        void Destroy();
    }

    public interface IAdsLoader : IJavaObject
    {
        void AddAdErrorListener(IAdErrorEventAdErrorListener listener);
        void AddAdsLoadedListener(IAdsLoaderAdsLoadedListener listener);
        void RemoveAdErrorListener(IAdErrorEventAdErrorListener listener);
        void RemoveAdsLoadedListener(IAdsLoaderAdsLoadedListener listener);
        void RequestAds(IAdsRequest request);
    }

    public sealed class ImaSdkFactory : Java.Lang.Object
    {
        /// <summary>The error code of a VAST response that holds no ad.</summary>
        public const int VastEmptyResponse = 1009;

        public static ImaSdkFactory Instance { get; } = new ImaSdkFactory();

        /// <summary>
        /// The container and player are ignored in this stub, so nothing is attached to them,
        /// unlike the IMA SDK, which renders ads into that container through that player.
        /// </summary>
        public static IAdDisplayContainer CreateAdDisplayContainer(ViewGroup container, IVideoAdPlayer player) => new DisplayContainer();

        public IImaSdkSettings CreateImaSdkSettings() => new Settings();
        public IAdsRenderingSettings CreateAdsRenderingSettings() => new Settings();
        public IAdsRequest CreateAdsRequest() => new AdsRequest();
        /// <summary>
        /// The context, settings and container are ignored here, and the loader it returns never
        /// fetches the ad tag URL.
        /// </summary>
        public IAdsLoader CreateAdsLoader(Context context, IImaSdkSettings settings, IAdDisplayContainer container) => new AdsLoader();

        sealed class DisplayContainer : Java.Lang.Object, IAdDisplayContainer { }

        sealed class Settings : Java.Lang.Object, IImaSdkSettings, IAdsRenderingSettings { }

        sealed class AdsRequest : Java.Lang.Object, IAdsRequest
        {
            public string AdTagUrl { get; set; }
            public IContentProgressProvider ContentProgressProvider { get; set; }
        }

        sealed class ErrorEvent : Java.Lang.Object, IAdErrorEvent
        {
            public ErrorEvent(AdError error) { Error = error; }
            public AdError Error { get; }
        }

        /// <summary>Answers each request on the main looper with the error of an empty ad response.</summary>
        sealed class AdsLoader : Java.Lang.Object, IAdsLoader
        {
            readonly List<IAdErrorEventAdErrorListener> errorListeners = new List<IAdErrorEventAdErrorListener>();
            readonly List<IAdsLoaderAdsLoadedListener> loadedListeners = new List<IAdsLoaderAdsLoadedListener>();

            public void AddAdErrorListener(IAdErrorEventAdErrorListener listener) => errorListeners.Add(listener);
            public void AddAdsLoadedListener(IAdsLoaderAdsLoadedListener listener) => loadedListeners.Add(listener);
            public void RemoveAdErrorListener(IAdErrorEventAdErrorListener listener) => errorListeners.Remove(listener);
            public void RemoveAdsLoadedListener(IAdsLoaderAdsLoadedListener listener) => loadedListeners.Remove(listener);

            public void RequestAds(IAdsRequest request)
            {
                // The IMA SDK fetches the ad tag and, on success, hands an ads manager to the
                // loaded listeners. This stub never calls the loaded listeners and answers every
                // request with the empty-response error.
                new Handler(Looper.MainLooper).Post(() =>
                {
                    var error = new ErrorEvent(new AdError(VastEmptyResponse, "No ads in the VAST response: " + request.AdTagUrl));
                    foreach (var listener in errorListeners.ToArray()) listener.OnAdError(error);
                });
            }
        }
    }
}

namespace Com.Google.Ads.Interactivemedia.V3.Api.Player
{
    /// <summary>The player an ad would play in; with no ads served, nothing is played in it.</summary>
    public interface IVideoAdPlayer : IJavaObject { }

    public interface IContentProgressProvider : IJavaObject
    {
        VideoProgressUpdate ContentProgress { get; }
    }

    public sealed class VideoProgressUpdate : Java.Lang.Object
    {
        public static readonly VideoProgressUpdate VideoTimeNotReady = new VideoProgressUpdate(-1, -1);

        public VideoProgressUpdate(long currentTimeMs, long durationMs)
        {
            CurrentTimeMs = currentTimeMs;
            DurationMs = durationMs;
        }

        public long CurrentTimeMs { get; }
        public long DurationMs { get; }
    }
}
