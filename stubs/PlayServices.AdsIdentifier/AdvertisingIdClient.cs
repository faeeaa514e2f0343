// Stand-in for Google Play Services (advertising id): there are no Play Services here, so the id is never available.
using Android.Content;
using Android.Gms.Common;

namespace Google.Ads.Identifier
{
    public class AdvertisingIdClient
    {
        private const int SERVICE_MISSING = 1;

        /// <summary>
        /// Throws as the real client does on a device without Play Services.
        /// </summary>
        public static Info GetAdvertisingIdInfo(Context context)
        {
            throw new GooglePlayServicesNotAvailableException(SERVICE_MISSING);
        }

        public class Info
        {
            public string Id { get; }

            public bool IsLimitAdTrackingEnabled { get; }
        }
    }
}
