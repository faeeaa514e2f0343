using Google.Ads.Identifier;
using Android.Content;
using System;
using System.Threading.Tasks;
using Android.Gms.Common;
using Java.Lang;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Core.API.Logging;
using AdvertisingIdClient = Google.Ads.Identifier.AdvertisingIdClient;
using System.IO;

namespace Communication.Service
{
    /// <summary>
    /// Class for reading out advertising info on Android in a consistent way.
    /// 
    /// Api offered by Google is a little clunky/complicated and can throw exceptions.
    /// This class sorts all that out.
    /// 
    /// Uses AdvertisingIdClient to fetch info, which requires permission:
    ///   "com.google.android.gms.permission.AD_ID"
    /// </summary>
    public class AdvertisingInfo : IAdvertisingInfo
    {
        public const string LOG_CHANNEL = "cyrodor_ads";
        
        private readonly AndroidApplicationContext context;
        /// <summary>
        /// Completed once the fetch ends, with true only when info was obtained; it is never
        /// faulted, so awaiting IsReady always returns.
        /// </summary>
        private readonly TaskCompletionSource<bool> tcs;
        
        private AdvertisingIdClient.Info adInfo;
        
        public string AdvertisingIdType { get; } = "adid";

        public AdvertisingInfo(AndroidApplicationContext context)
        {
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            tcs = new TaskCompletionSource<bool>();
            
            // Fire-and-forget start; the properties below read null and report false until the
            // background fetch has assigned adInfo.
            FetchAdInfoAsync();
        }

        public string AdvertisingId => adInfo?.Id;

        public bool AdvertisingIdAvailable => AdsTrackingEnabled && AppTrackingAuthorized;
        
        /// <summary>
        /// Null info (fetch failed or not finished) counts as tracking disabled, so callers never
        /// see an id reported as usable before the fetch ends.
        /// </summary>
        public bool AdsTrackingEnabled => adInfo != null && adInfo.IsLimitAdTrackingEnabled == false;
        
        public bool TrackingEnabled => adInfo != null && adInfo.IsLimitAdTrackingEnabled == false;

        /// <summary>
        /// added for ios compatibility, is the app authorized to be tracked?
        /// on android there are no such distinctions
        /// 
        /// this returns true
        /// however this is not how iOS behaves
        /// </summary>
        public bool AppTrackingAuthorized => true;

        /// <summary>
        /// Resolves to false rather than throwing when Play Services is missing or the call failed;
        /// check AdvertisingId afterwards, as it may still be null.
        /// </summary>
        public Task<bool> IsReady()
        {
            return tcs.Task;
        }

        /// <summary>
        /// Android doesn't need tracking requests and never stops tracking
        /// </summary>
        public TrackingStatus AppTrackingStatus => TrackingStatus.Authorized;


        /// <summary>
        /// Runs the blocking Play Services call; every failure is logged and turned into a null
        /// result so the background task never faults.
        /// </summary>
        private AdvertisingIdClient.Info FetchAdInfo()
        {
            AdvertisingIdClient.Info adInfo = null;

            try
            {
                adInfo = AdvertisingIdClient.GetAdvertisingIdInfo(context);
            }
            catch (IOException e)
            {
                Logs.Warning("AdvertisingIdClient.GetAdvertisingIdInfo returned IOException " + e, LOG_CHANNEL);
            }
            catch (IllegalStateException e)
            {
                Logs.Warning("AdvertisingIdClient.GetAdvertisingIdInfo returned IllegalStateException " + e, LOG_CHANNEL);
            }
            catch (GooglePlayServicesNotAvailableException e)
            {
                Logs.Warning("AdvertisingIdClient.GetAdvertisingIdInfo returned GooglePlayServicesNotAvailableException " + e, LOG_CHANNEL);
            }
            catch (GooglePlayServicesRepairableException e)
            {
                Logs.Warning("AdvertisingIdClient.GetAdvertisingIdInfo returned GooglePlayServicesRepairableException " + e, LOG_CHANNEL);
            }
            catch (System.Exception e)
            {
                Logs.Warning("AdvertisingIdClient.GetAdvertisingIdInfo returned unexpected Exception " + e, LOG_CHANNEL);
            }

            return adInfo;
        }
        
        /// <summary>
        /// async void: an exception here would not reach any caller, which is why FetchAdInfo
        /// swallows everything it catches.
        /// </summary>
        private async void FetchAdInfoAsync()
        {
            // GetAdvertisingIdInfo blocks, so it runs on the thread pool rather than on the thread
            // that built this object.
            adInfo = await Task.Run(FetchAdInfo);
            // TrySetResult rather than SetResult, so a second completion attempt cannot throw.
            tcs.TrySetResult(adInfo != null);
        }
    }
}
