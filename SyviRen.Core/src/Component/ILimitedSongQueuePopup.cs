using System;

namespace SyviRen.Core.Component
{
	/// <summary>
	/// Limited song queue popup.
	/// </summary>
	public interface ILimitedSongQueuePopup
	{
		/// <summary>
		/// Shows the popup.
		/// </summary>
		/// <param name="clearAction">Clear action.</param>
		/// <param name="maxSongs">Max songs.</param>
		void ShowPopup (Action clearAction, int maxSongs);
	}
}
