/*
 * Exposes the advertising id and the tracking consent state. IsReady is asynchronous and returns a
 * Task<bool>, while every property is read synchronously.
 */
using System.Threading.Tasks;

namespace Communication.Service
{
	public interface IAdvertisingInfo
	{
		string AdvertisingId { get; }
		string AdvertisingIdType { get; }
		bool AdvertisingIdAvailable { get; }
		bool AdsTrackingEnabled { get; }
		bool AppTrackingAuthorized { get; }
		TrackingStatus AppTrackingStatus { get; }
		Task<bool> IsReady ();
	}
}
