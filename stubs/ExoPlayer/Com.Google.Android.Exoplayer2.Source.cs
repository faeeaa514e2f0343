// Stand-in for ExoPlayer (Com.Google.Android.Exoplayer2.Source): no media decoding here. A progressive
// source reads the length of what its address serves (MediaMetadataRetriever, off the player's thread); a
// concatenating source offers one window per child.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Upstream;

namespace Com.Google.Android.Exoplayer2.Source
{
    public interface IMediaSourceMediaSourceCaller : IJavaObject
    {
        void OnSourceInfoRefreshed(IMediaSource source, Timeline timeline);
    }

    public interface IMediaSource : IJavaObject
    {
        void PrepareSource(IMediaSourceMediaSourceCaller caller, ITransferListener mediaTransferListener);
        void ReleaseSource(IMediaSourceMediaSourceCaller caller);
        void MaybeThrowSourceInfoRefreshError();
    }

    public interface IMediaSourceEventListener : IJavaObject { }

    public interface IMediaPeriod : IJavaObject { }

    public interface IMediaPeriodCallback : IJavaObject
    {
        void OnPrepared(IMediaPeriod mediaPeriod);
    }

    public interface ISampleStream : IJavaObject { }

    public class MediaSourceMediaPeriodId : Java.Lang.Object { }

    public class TrackGroupArray : Java.Lang.Object { }

    public class SinglePeriodTimeline : Timeline
    {
        readonly long durationUs;

        /// <summary>
        /// The seekable, dynamic and live flags are dropped here; the library's timeline keeps them
        /// for its window.
        /// </summary>
        public SinglePeriodTimeline(long durationUs, bool isSeekable, bool isDynamic, bool isLive) { this.durationUs = durationUs; }

        internal override int WindowCount => 1;
        internal override long WindowDurationUs(int windowIndex) => durationUs;
    }

    sealed class ConcatenatedTimeline : Timeline
    {
        readonly List<Timeline> children;

        public ConcatenatedTimeline(List<Timeline> children) { this.children = children; }

        internal override int WindowCount
        {
            get
            {
                var count = 0;
                foreach (var child in children) count += child.WindowCount;
                return count;
            }
        }

        internal override long WindowDurationUs(int windowIndex)
        {
            foreach (var child in children)
            {
                if (windowIndex < child.WindowCount) return child.WindowDurationUs(windowIndex);
                windowIndex -= child.WindowCount;
            }
            throw new IndexOutOfRangeException();
        }
    }

    public class UnrecognizedInputFormatException : Java.Lang.Exception
    {
        public UnrecognizedInputFormatException(string message, global::Android.Net.Uri uri) : base(message) { Uri = uri; }

        public global::Android.Net.Uri Uri { get; }
    }

    /// <summary>
    /// One window as long as the media its address serves. The read runs on another thread; its timeline is
    /// handed to the caller on the preparing thread's looper, and a failed read is thrown when the player asks.
    /// </summary>
    public class ProgressiveMediaSource : Java.Lang.Object, IMediaSource
    {
        readonly global::Android.Net.Uri uri;
        IMediaSourceMediaSourceCaller caller;
        Java.Lang.Exception error;

        ProgressiveMediaSource(global::Android.Net.Uri uri) { this.uri = uri; }

        public void PrepareSource(IMediaSourceMediaSourceCaller caller, ITransferListener mediaTransferListener)
        {
            this.caller = caller;
            // The library reports a timeline at once during preparation, with the duration unknown
            // until media is read; here the caller hears nothing until the read finishes, and
            // nothing at all if it fails.
            var handler = new Handler();
            Task.Run(() =>
            {
                var retriever = new MediaMetadataRetriever();
                try
                {
                    retriever.SetDataSource(uri?.ToString(), null);
                    var timeline = new SinglePeriodTimeline(long.Parse(retriever.ExtractMetadata(MetadataKey.Duration)) * 1000, true, false, false);
                    handler.Post(() => { if (this.caller == caller) caller.OnSourceInfoRefreshed(this, timeline); });
                }
                catch (Java.Lang.RuntimeException e)
                {
                    var dataSpec = new DataSpec(uri);
                    error = (e.InnerException as WebException)?.Response is HttpWebResponse response
                        ? new HttpDataSourceInvalidResponseCodeException((int)response.StatusCode, response.StatusDescription, dataSpec)
                        : new HttpDataSourceHttpDataSourceException(e.Message, dataSpec);
                }
                finally
                {
                    retriever.Release();
                }
            });
        }

        public void ReleaseSource(IMediaSourceMediaSourceCaller caller)
        {
            this.caller = null;
            error = null;
        }

        public void MaybeThrowSourceInfoRefreshError()
        {
            // A failed read is thrown from here; in the library this method does nothing for a
            // progressive source, and load errors come from its media period.
            if (error != null) throw error;
        }

        public class Factory : Java.Lang.Object
        {
            /// <summary>
            /// Both factories are ignored here; in the library, media loads through the data source
            /// the first factory makes, and the extractors read its format.
            /// </summary>
            public Factory(IDataSourceFactory dataSourceFactory) { }
            public Factory(IDataSourceFactory dataSourceFactory, IExtractorsFactory extractorsFactory) { }

            public ProgressiveMediaSource CreateMediaSource(global::Android.Net.Uri uri) => new ProgressiveMediaSource(uri);
        }
    }

    /// <summary>Plays its children back to back; while prepared, each change of the list gives its caller a new timeline.</summary>
    public class ConcatenatingMediaSource : Java.Lang.Object, IMediaSource, IMediaSourceMediaSourceCaller
    {
        readonly List<IMediaSource> children = new List<IMediaSource>();
        readonly Dictionary<IMediaSource, Timeline> timelines = new Dictionary<IMediaSource, Timeline>();
        IMediaSourceMediaSourceCaller caller;

        public ConcatenatingMediaSource(IMediaSource[] mediaSources) { children.AddRange(mediaSources); }

        public int Size => children.Count;

        public void AddMediaSource(IMediaSource mediaSource)
        {
            children.Add(mediaSource);
            if (caller != null) mediaSource.PrepareSource(this, null);
        }

        public void RemoveMediaSource(int index)
        {
            var child = children[index];
            children.RemoveAt(index);
            Released(child);
        }

        public void Clear()
        {
            var removed = children.ToArray();
            children.Clear();
            foreach (var child in removed) Released(child);
        }

        public void PrepareSource(IMediaSourceMediaSourceCaller caller, ITransferListener mediaTransferListener)
        {
            this.caller = caller;
            foreach (var child in children.ToArray()) child.PrepareSource(this, mediaTransferListener);
            Refresh();
        }

        public void ReleaseSource(IMediaSourceMediaSourceCaller caller)
        {
            this.caller = null;
            foreach (var child in children) child.ReleaseSource(this);
            timelines.Clear();
        }

        public void MaybeThrowSourceInfoRefreshError()
        {
            foreach (var child in children) child.MaybeThrowSourceInfoRefreshError();
        }

        void IMediaSourceMediaSourceCaller.OnSourceInfoRefreshed(IMediaSource source, Timeline timeline)
        {
            timelines[source] = timeline;
            Refresh();
        }

        void Released(IMediaSource child)
        {
            if (caller == null) return;
            child.ReleaseSource(this);
            timelines.Remove(child);
            Refresh();
        }

        /// <summary>Reported once every child has its timeline.</summary>
        void Refresh()
        {
            if (caller == null || children.Exists(c => !timelines.ContainsKey(c))) return;
            caller.OnSourceInfoRefreshed(this, new ConcatenatedTimeline(children.ConvertAll(c => timelines[c])));
        }
    }
}
