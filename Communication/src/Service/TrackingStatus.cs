/*
 * Tracking authorization states returned by IAdvertisingInfo.AppTrackingStatus; Undetermined is
 * the zero default.
 */
namespace Communication.Service
{
	public enum TrackingStatus
	{
		Undetermined,
		Authorized,
		Denied,
		Restricted
	}
}
