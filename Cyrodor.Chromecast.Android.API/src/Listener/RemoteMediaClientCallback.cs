/*
 * Adapts Cast remote media client events into optional delegates. The callback forwards only
 * status updates and ignores the other notifications; the progress listener forwards playback
 * position and duration.
 */
using System;
using Android.Gms.Cast.Framework.Media;
using Cyrodor.Chromecast.Core.API.Logs;

namespace Cyrodor.Chromecast.Android.API.Listener
{
    /// <summary>
    /// Remote media client callback.
    /// </summary>
    class RemoteMediaClientCallback : RemoteMediaClient.Callback
    {
        public Action MediaStatusUpdatedAction
        {
            set;

            get;
        }

        public override void OnAdBreakStatusUpdated()
        {
            
        }

        public override void OnMetadataUpdated()
        {
            
        }

        public override void OnPreloadStatusUpdated()
        {
            
        }

        public override void OnQueueStatusUpdated()
        {
            
        }

        public override void OnSendingRemoteMediaRequest()
        {
            
        }

        public override void OnStatusUpdated()
        {
            // With no action set, the status update is dropped.
            MediaStatusUpdatedAction?.Invoke();
        }
    }

    class RemoteMediaClientProgressListener  : Java.Lang.Object, RemoteMediaClient.IProgressListener
    {
        public Action<long, long> ProgressUpdatedAction
        {
            set;

            get;
        }

        /// <summary>
        /// Both values are passed through unchanged, in milliseconds.
        /// </summary>
        public void OnProgressUpdated(long progressMs, long durationMs)
        {
            ProgressUpdatedAction?.Invoke(progressMs, durationMs);
        }
    }
}
