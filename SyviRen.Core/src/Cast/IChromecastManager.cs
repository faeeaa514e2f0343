/*
 * Declares a Chromecast contract: discovery control, a device list plus added, removed and updated
 * device events, connection by route id, and session events for start, failed start and end.
 */
using System;
using System.Collections.Generic;
using Cyrodor.Chromecast.Context;

namespace SyviRen.Core.Cast
{
	public interface IChromecastManager
	{
		CastState CastState { get; }

		event Action<CastDeviceItem> OnDeviceAdded;

		event Action<CastDeviceItem> OnDeviceRemoved;

		event Action<CastDeviceItem> OnDeviceUpdated;

		event Action OnSessionEnded;

		event Action OnSessionStarted;

		event Action OnSessionStartedFailed;

		void Connect (string routeId);

		void Disconnect ();

		IList<CastDeviceItem> GetChromecastDevices ();

		void StartDiscovery ();

		void StopDiscovery ();
	}
}
