using System.Threading.Tasks;

namespace SyviRen.Communication.API.Service
{
    /// <summary>
    /// This is Advertising hub to connect to any external plugin implementations like AdColony, Google Advertising ID, Apple IDFA for iOS, etc.
    /// </summary>
    public interface IAdvertisingInfo
    {
        /// <summary>
        /// The Id of the window ad advertising hub.
        /// </summary>
        /// <value>The advertising identifier.</value>
        string AdvertisingId { get; }

        /// <summary>
        /// Gets a value indicating whether this AdvertisingInfo supports Ad Tracking Enabled.
        /// </summary>
        /// <value><c>true</c> if tracking enabled; otherwise, <c>false</c>.</value>
        bool TrackingEnabled { get; }

        /// <summary>
        /// Determines whether this instance is ready.
        /// </summary>
        /// <returns>A promise of true if it is, false otherwise.</returns>
        Task<bool> IsReady();
    }
}
