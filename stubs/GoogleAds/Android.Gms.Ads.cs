// Stand-in for Google Mobile Ads (banner ad views, Ad Manager requests): there is no ad service here, so every banner request ends in "no fill" and no ad is shown.
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdListener : Java.Lang.Object
    {
        public virtual void OnAdFailedToLoad(LoadAdError error) { }
        public virtual void OnAdLoaded() { }
        public virtual void OnAdOpened() { }
    }

    public class LoadAdError : Java.Lang.Object
    {
        public const int ErrorCodeNoFill = 3;

        public LoadAdError(int code, string message) { Code = code; Message = message; }

        public int Code { get; }
        public string Message { get; }
    }

    public sealed class AdSize : Java.Lang.Object
    {
        public AdSize(int width, int height) { Width = width; Height = height; }

        public int Width { get; }
        public int Height { get; }
    }

    public class AdRequest : Java.Lang.Object
    {
        public IDictionary<string, string> CustomTargeting { get; } = new Dictionary<string, string>();
    }
}

namespace Android.Gms.Ads.AdManager
{
    public sealed class AdManagerAdRequest : AdRequest
    {
        public sealed class Builder : Java.Lang.Object
        {
            readonly AdManagerAdRequest request = new AdManagerAdRequest();

            public Builder AddCustomTargeting(string key, string value)
            {
                request.CustomTargeting[key] = value;
                return this;
            }

            public AdManagerAdRequest Build() => request;
        }
    }

    /// <summary>A banner view: it holds its settings; a load is answered on the main looper with no fill.</summary>
    public class AdManagerAdView : ViewGroup
    {
        public AdManagerAdView(Context context) : base(context) { }

        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        public bool ManualImpressionsEnabled { get; private set; }
        public AdSize[] AdSizes { get; private set; } = new AdSize[0];
        public bool IsPaused { get; private set; }

        public void SetManualImpressionsEnabled(bool enabled) => ManualImpressionsEnabled = enabled;
        public void SetAdSizes(params AdSize[] adSizes) => AdSizes = adSizes;
        public void Pause() => IsPaused = true;

        public void LoadAd(AdRequest request)
        {
            new Handler(Looper.MainLooper).Post(() => AdListener?.OnAdFailedToLoad(new LoadAdError(LoadAdError.ErrorCodeNoFill, "No fill.")));
        }
    }
}
