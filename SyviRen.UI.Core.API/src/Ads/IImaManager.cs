/*
 * Plays an ad from a tag URL, then calls AfterAd; progress is reported through OnStateChanged
 * using ImaManagerState values.
 */
using System;

namespace SyviRen.UI.Core.API.Ads
{
	public interface IImaManager
	{
		Action<ImaManagerState> OnStateChanged { get; set; }
		void HandleBecameNoisy();
		void TryPlayAdAndThen(string adTagUrl, AfterAd afterAd);
		bool HandleBackPressed();
	}

	public enum ImaManagerState
	{
		Preparing,
		Ready,
		NothingToPlay,
		Starting,
		AboutToStart,

		Started,

		Skipped,
		Completed,
		Finished
	}
}
