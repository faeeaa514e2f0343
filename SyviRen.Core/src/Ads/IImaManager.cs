using System;

namespace SyviRen.Core.Ads
{
    /// <summary>
    /// Determines the state of the IMA preroll ad
    /// </summary>
    public enum ImaManagerState
    {
        /// <summary>
        /// Ad states reported through IImaManager.OnStateChanged.
        /// </summary>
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

    /// <summary>
    /// Represents the action to execute after and ad is plased.
    /// </summary>
    public delegate void AfterAd (bool adPlayed);

    /// <summary>
    /// Manages the IMA API.
    /// </summary>
    public interface IImaManager
    {
        /// <summary>
        /// Gets or sets the on state changed.
        /// </summary>
        /// <value>The on state changed.</value>
        Action<ImaManagerState> OnStateChanged { get; set; }

        /// <summary>
        /// Handle the back button pressed with Ima
        /// </summary>
        /// <returns><c>true</c>, if back pressed was handled, <c>false</c> otherwise.</returns>
        bool HandleBackPressed ();

        /// <summary>
        /// Handles the became noisy.
        /// </summary>
        void HandleBecameNoisy ();

        /// <summary>
        /// Tries to play prerolls.
        /// </summary>
        /// <param name="adTagUrl">Ad tag URL.</param>
        /// <param name="afterAd">After ad.</param>
        void TryPlayAdAndThen (string adTagUrl, AfterAd afterAd);
    }

}
