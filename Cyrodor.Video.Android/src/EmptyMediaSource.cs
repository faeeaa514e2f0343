/*
 * Provides a media source with no content, which ExoVideoPlayer.CleanCurrentItem gives the player
 * in place of the current item. PrepareSource reports a fixed one-period timeline straight back to
 * the caller. CreatePeriod then returns one shared EmptyMediaPeriod, which finishes preparing in
 * the same call and has no track groups, so the player reaches a prepared state without loading
 * anything. The listener, enable and release methods keep no state and do nothing.
 */
using Android.OS;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Offline;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;
using Java.Interop;
using Java.Lang;
using System.Collections.Generic;

namespace Cyrodor.Video.Android
{
    public class EmptyMediaSource : Java.Lang.Object, IMediaSource
    {

        /// <summary>
        /// One instance is returned for every CreatePeriod call; it holds no state, so
        /// ReleasePeriod has nothing to undo.
        /// </summary>
        private readonly IMediaPeriod emptyPeriod = new EmptyMediaPeriod();

        /// <summary>
        /// A timeline with a single period whose first argument, the duration in microseconds, is
        /// zero, so the player sees a duration of 0.
        /// </summary>
        private readonly Timeline timeLine = new SinglePeriodTimeline(0, false, false, false);

        public Java.Lang.Object Tag => null;

        public void AddEventListener(Handler handler, IMediaSourceEventListener eventListener)
        {

        }

        public void Disable(IMediaSourceMediaSourceCaller caller)
        {

        }

        public void Enable(IMediaSourceMediaSourceCaller caller)
        {

        }

        /// <summary>
        /// Export exposes the method to Java under the name createPeriod; the id, allocator and
        /// start position are ignored.
        /// </summary>
        [Export("createPeriod")]
        public IMediaPeriod CreatePeriod(MediaSourceMediaPeriodId id, IAllocator allocator, long startPositionUs)
        {
            return emptyPeriod;
        }

        public void MaybeThrowSourceInfoRefreshError()
        {

        }

        [Export("onSourceInfoRefreshed")]
        public void OnSourceInfoRefreshed(long durationUs, bool isSeekable)
        {

        }

        /// <summary>
        /// The timeline is reported synchronously, so the caller learns that the source is prepared
        /// before this method returns.
        /// </summary>
        public void PrepareSource(IMediaSourceMediaSourceCaller caller, ITransferListener mediaTransferListener)
        {
            caller.OnSourceInfoRefreshed(this, timeLine);
        }

        public void ReleasePeriod(IMediaPeriod p0)
        {

        }

        public void ReleaseSource(IMediaSourceMediaSourceCaller caller)
        {

        }

        public void RemoveEventListener(IMediaSourceEventListener eventListener)
        {

        }

        private class EmptyMediaPeriod : Java.Lang.Object, IMediaPeriod
        {
            public IList<StreamKey> GetStreamKeys(IList<ITrackSelection> trackSelections)
            {
                return null;
            }

            public TrackGroupArray TrackGroups { get; } = new TrackGroupArray();

            public long BufferedPositionUs { get; }

            public bool IsLoading { get; }

            public long NextLoadPositionUs { get; }

            public bool ContinueLoading(long positionUs)
            {
                return false;
            }

            public void DiscardBuffer(long positionUs, bool toKeyframe)
            {

            }

            public void DiscardBuffer(long positionUs)
            {

            }

            public long GetAdjustedSeekPositionUs(long positionUs, SeekParameters seekParameters)
            {
                return positionUs;
            }

            public void MaybeThrowPrepareError()
            {

            }

            /// <summary>
            /// OnPrepared is called back inside this call, so preparation completes synchronously;
            /// a null callback only skips the notification.
            /// </summary>
            public void Prepare(IMediaPeriodCallback mediaPeriodCallback, long position)
            {
                if (mediaPeriodCallback != null)
                {
                    mediaPeriodCallback.OnPrepared(this);
                }
            }

            /// <summary>
            /// TimeUnset tells the player that there is no discontinuity to report.
            /// </summary>
            public long ReadDiscontinuity()
            {
                return C.TimeUnset;
            }

            public void ReevaluateBuffer(long positionUs)
            {

            }

            public long SeekToUs(long positionUs)
            {
                return positionUs;
            }

            /// <summary>
            /// With no track groups there are no streams to create, so the requested position is
            /// returned as the start position.
            /// </summary>
            public long SelectTracks(ITrackSelection[] selections, bool[] mayRetainStreamFlags, ISampleStream[] streams, bool[] streamResetFlags, long positionUs)
            {
                return positionUs;
            }
        }
    }
}
