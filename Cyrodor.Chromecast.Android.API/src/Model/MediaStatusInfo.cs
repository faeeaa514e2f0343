/*
 * Holds a snapshot of Cast media status (custom data, idle reason and player state) as plain
 * settable properties. Two methods turn the Android Cast SDK's integer constants into the core
 * enums and write to the same fields the properties expose, so the last write wins whichever path
 * it came from. An integer that matches no handled constant throws NotImplementedException and
 * leaves the field unchanged.
 */
using Cyrodor.Chromecast.Core.API.Model;
using System;

namespace Cyrodor.Chromecast.Android.API.Model
{
    /// <summary>
    /// Media status info.
    /// </summary>
    public class MediaStatusInfo : IMediaStatusInfo
    {
        #region Attributes

        /// <summary>
        /// Null until set.
        /// </summary>
        private string customData;

        /// <summary>
        /// Holds the enum's default value until set directly or through
        /// SetPlayerIdleReasonFromNativeType.
        /// </summary>
        private PlayerIdleReason playerIdleReason;

        /// <summary>
        /// Holds the enum's default value until set directly or through
        /// SetPlayerStateFromNativeType.
        /// </summary>
        private ChromecastPlayerState chromecastPlayerState;

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the current custom data attached to the media being reproduced.
        /// </summary>
        /// <value>The current custom data.</value>
        public string CurrentCustomData
        {
            get
            {
                return customData;
            }

            set
            {
                customData = value;
            }
        }

        /// <summary>
        /// Gets the player idle reason.
        /// </summary>
        /// <value>The player idle reason.</value>
        public PlayerIdleReason PlayerIdleReason
        {
            get
            {
                return playerIdleReason;
            }

            set
            {
                playerIdleReason = value;
            }
        }

        /// <summary>
        /// Gets the chromecast player state.
        /// </summary>
        /// <value>The chromecast player state.</value>
        public ChromecastPlayerState ChromecastPlayerState
        {
            get
            {
                return chromecastPlayerState;
            }

            set
            {
                chromecastPlayerState = value;
            }
        }

        /// <summary>
        /// Sets the player idle reason matching the Native SDK flag type.
        /// </summary>
        /// <param name="nativePlayerIdleReason">Native player idle reason.</param>
        public void SetPlayerIdleReasonFromNativeType(int nativePlayerIdleReason)
        {
            // Each handled MediaStatus idle constant maps to the PlayerIdleReason member of
            // matching name; IdleReasonNone is handled too, so a status with no idle reason does
            // not throw.
            switch(nativePlayerIdleReason)
            {
                case global::Android.Gms.Cast.MediaStatus.IdleReasonCanceled:
                    playerIdleReason = PlayerIdleReason.IdleReasonCanceled;
                    break;


                case global::Android.Gms.Cast.MediaStatus.IdleReasonInterrupted:
                    playerIdleReason = PlayerIdleReason.IdleReasonInterrupted;
                    break;

                case global::Android.Gms.Cast.MediaStatus.IdleReasonError:
                    playerIdleReason = PlayerIdleReason.IdleReasonError;
                    break;

                case global::Android.Gms.Cast.MediaStatus.IdleReasonFinished:
                    playerIdleReason = PlayerIdleReason.IdleReasonFinished;
                    break;

                case global::Android.Gms.Cast.MediaStatus.IdleReasonNone:
                    playerIdleReason = PlayerIdleReason.IdleReasonNone;
                    break;

                default:
                    // The number is joined straight onto the text, so an input of 99 gives the
                    // message "Idle Reason99 is not supported.".
                    throw new NotImplementedException("Idle Reason" + nativePlayerIdleReason.ToString() + " is not supported.");
            }
        }

        /// <summary>
        /// Sets the player state from the native SDK flag type.
        /// </summary>
        /// <param name="nativePlayerState">Native player state.</param>
        public void SetPlayerStateFromNativeType(int nativePlayerState)
        {
            // PlayerStateUnknown is a handled constant that maps to Unknown; only integers outside
            // the six listed constants reach the throwing default.
            switch(nativePlayerState)
            {
                case global::Android.Gms.Cast.MediaStatus.PlayerStateBuffering:
                    chromecastPlayerState = ChromecastPlayerState.Buffering;
                    break;

                case global::Android.Gms.Cast.MediaStatus.PlayerStateLoading:
                    chromecastPlayerState = ChromecastPlayerState.Loading;
                    break;

                case global::Android.Gms.Cast.MediaStatus.PlayerStatePaused:
                    chromecastPlayerState = ChromecastPlayerState.Paused;
                    break;

                case global::Android.Gms.Cast.MediaStatus.PlayerStatePlaying:
                    chromecastPlayerState = ChromecastPlayerState.Playing;
                    break;

                case global::Android.Gms.Cast.MediaStatus.PlayerStateUnknown:
                    chromecastPlayerState = ChromecastPlayerState.Unknown;
                    break;

                case global::Android.Gms.Cast.MediaStatus.PlayerStateIdle:
                    chromecastPlayerState = ChromecastPlayerState.Idle;
                    break;

                default:
                    // Throwing here leaves the previous player state in place.
                    throw new NotImplementedException("Player State " + nativePlayerState.ToString() + " is not supported.");
            }
        }

        #endregion
    }
}
