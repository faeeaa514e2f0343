/*
 * Fetches the device's advertising ID info once, on a background thread started from the
 * constructor, and exposes it through read-only properties. The constructor launches
 * FetchAdInfoAsync. That method runs the blocking FetchAdInfo through Task.Run, stores the result
 * in adInfo and then completes the readiness task. Until that task completes, adInfo is null, so
 * the ID reads as null and every flag that depends on it reads false. Callers should await IsReady
 * before reading the values.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Common;
using Google.Ads.Identifier;
using Java.IO;
using Java.Lang;
using Communication.Service;
using Environment = System.Environment;

namespace SyviRen.Android.Ads
{
    using Cyrodor.UI.Android.API;
    using Cyrodor.UI.Core.API.Logging;

    public class AdvertisingInfo : IAdvertisingInfo
    {
        private readonly Context context;
        /// <summary>
        /// Completed with true when info was fetched and false when fetching failed, so the task
        /// returned by IsReady does not fault.
        /// </summary>
        private readonly TaskCompletionSource<bool> tcs;
        /// <summary>
        /// Null until the fetch ends, and stays null if the call threw.
        /// </summary>
        private AdvertisingIdClient.Info adInfo;

        public string AdvertisingIdType { get; } = "adid";

        public AdvertisingInfo(AndroidApplicationContext context)
        {
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.tcs = new TaskCompletionSource<bool>();
            FetchAdInfoAsync();
        }

        public string AdvertisingId => adInfo?.Id;

        /// <summary>
        /// AppTrackingAuthorized is fixed to true, so this depends only on the limit-ad-tracking
        /// setting.
        /// </summary>
        public bool AdvertisingIdAvailable => AdsTrackingEnabled && AppTrackingAuthorized;

        public bool AdsTrackingEnabled => adInfo != null && !adInfo.IsLimitAdTrackingEnabled;

        public bool TrackingEnabled => adInfo != null && !adInfo.IsLimitAdTrackingEnabled;

        public bool AppTrackingAuthorized => true;

        public Task<bool> IsReady() => tcs.Task;

        public TrackingStatus AppTrackingStatus => TrackingStatus.Authorized;

        /// <summary>
        /// Each exception from the blocking call is logged as a warning and turned into a null
        /// result, so nothing escapes to the awaiting caller.
        /// </summary>
        private AdvertisingIdClient.Info FetchAdInfo()
        {
            AdvertisingIdClient.Info adIdInfo = null;
            try
            {
                adIdInfo = AdvertisingIdClient.GetAdvertisingIdInfo(context);
            }
            catch (IOException ex)
            {
                Logs.Warning("AdvertisingIdClient.GetAdvertisingIdInfo returned IOException " + ex, "cyrodor_ads");
            }
            catch (IllegalStateException ex)
            {
                Logs.Warning("AdvertisingIdClient.GetAdvertisingIdInfo returned IllegalStateException " + ex, "cyrodor_ads");
            }
            catch (GooglePlayServicesNotAvailableException ex)
            {
                Logs.Warning("AdvertisingIdClient.GetAdvertisingIdInfo returned GooglePlayServicesNotAvailableException " + ex, "cyrodor_ads");
            }
            catch (GooglePlayServicesRepairableException ex)
            {
                Logs.Warning("AdvertisingIdClient.GetAdvertisingIdInfo returned GooglePlayServicesRepairableException " + ex, "cyrodor_ads");
            }
            catch (System.Exception ex)
            {
                Logs.Warning("AdvertisingIdClient.GetAdvertisingIdInfo returned unexpected Exception " + ex, "cyrodor_ads");
            }

            return adIdInfo;
        }

        private async void FetchAdInfoAsync()
        {
            adInfo = await Task.Run(FetchAdInfo);
            tcs.TrySetResult(adInfo != null);
        }
    }
}
