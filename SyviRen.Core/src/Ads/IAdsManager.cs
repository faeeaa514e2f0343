using System;

namespace SyviRen.Core.Ads
{
	/// <summary>
	/// Ads manager.
	/// </summary>
	public interface IAdsManager
	{
		/// <summary>
		/// Try to play the ad based on the factors
		/// Hides the player when ad is played and shows when ad is finished
		/// </summary>
		/// <param name="afterAd">Function to execute after ad </param>
		void TryPlayAdAndThen (Action afterAd);

		/// <summary>
		/// Handles the became noisy.
		/// </summary>
		void HandleBecameNoisy ();

		/// <summary>
		/// Determine if we're within the free ad period, which usually exists for New users
		/// </summary>
		/// <returns><c>true</c>, if within pre-roll ads period was ised, <c>false</c> otherwise.</returns>
		bool IsWithinPrerollAdsPeriod ();
	}
}
