/*
 * Carries the outgoing and incoming controllers of a navigation, plus a display time.
 */
using System;

namespace Cyrodor.UI.Core.API.Controller
{
	public class OnNavigationEventArgs : EventArgs
	{
		public IController FromController { get; set; }

		public TimeSpan FromControllerDisplayTime { get; set; }

		public IController ToController { get; set; }
	}
}
