/*
 * Declares the cast contract: PlaybackType picks Chromecast or DLNA, and a property-notifying
 * manager exposes discovered devices, the selected device and cast state, with discovery and
 * connection calls.
 */
using System.Collections.Immutable;
using System.ComponentModel;
using Cyrodor.Chromecast.Context;

namespace SyviRen.Core.Cast
{
	public enum PlaybackType
	{
		Chromecast,
		DLNA
	}

	public interface ICastDeviceManager : INotifyPropertyChanged
	{
		IImmutableList<CastDeviceItem> Devices { get; }

		CastDeviceItem SelectedDevice { get; }

		CastState CastState { get; set; }

		void Connect (string routeId);

		void Disconnect ();

		int GetDeviceIndex (string id);

		void RestoreLastDLNAConnection ();

		void StartDiscovery ();

		void StopDiscovery ();
	}
}
