/*
 * Declares access to a device ID, an in-app messaging switch, and an asynchronous contact key
 * assignment that completes with a bool.
 */
using System.Threading.Tasks;
using Android.App;

namespace SyviRen.Core.MarketingCloud
{
    public interface IMarketingCloudUtils
    {
        void EnableInAppMessaging(bool isEnabled);
        string GetMarketingCloudDeviceId();
        Task<bool> SetContactKey(string contactKey);
    }
}
