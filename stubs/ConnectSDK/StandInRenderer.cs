// Stand-in for a DLNA renderer on the network (a device; there is none here): the media player and media
// control that ConnectSDK's DLNA service offers for it. It plays nothing: it writes each command it gets to
// the log, keeps the play state those commands give and a clock over the loaded media's length, read from
// its address; when the clock reaches the end, no media is reported and the play state is Finished.
using System;
using System.Diagnostics;
using Android.Media;
using Android.Runtime;
using Com.Connectsdk.Core;
using Com.Connectsdk.Service.Capability;
using Com.Connectsdk.Service.Capability.Listeners;
using Com.Connectsdk.Service.Command;
using Com.Connectsdk.Service.Sessions;

namespace Com.Connectsdk.Service
{
    public class StandInRenderer : DeviceService, IMediaPlayer, IMediaControl
    {
        const string Tag = "dlna-renderer";
        readonly Stopwatch clock = new Stopwatch();
        MediaControlPlayStateStatus state;
        MediaInfo loaded;
        long positionMs, durationMs;

        public StandInRenderer() : base(System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

        public IMediaPlayer MediaPlayer => this;
        public IMediaControl MediaControl => this;
        public CapabilityMethodsCapabilityPriorityLevel MediaPlayerCapabilityLevel => null;
        public CapabilityMethodsCapabilityPriorityLevel MediaControlCapabilityLevel => null;

        /// <summary>A renderer starts the media it is given from its start; media it cannot read fails the load.</summary>
        public void PlayMedia(MediaInfo mediaInfo, bool shouldLoop, IMediaPlayerLaunchListener listener)
        {
            var retriever = new MediaMetadataRetriever();
            try
            {
                retriever.SetDataSource(mediaInfo.Url, null);
                durationMs = long.Parse(retriever.ExtractMetadata(MetadataKey.Duration));
                loaded = mediaInfo;
            }
            catch (Java.Lang.RuntimeException e)
            {
                loaded = null;
                Command("load " + mediaInfo.Url, MediaControlPlayStateStatus.Idle);
                listener?.OnError(new ServiceCommandError(500, e.Message));
                return;
            }
            finally
            {
                retriever.Release();
            }
            Command("load " + mediaInfo.Url, MediaControlPlayStateStatus.Playing, null, 0);
            listener?.OnSuccess((MediaPlayerMediaLaunchObject)null);
        }

        public void Play(IResponseListener listener) => Command("play", MediaControlPlayStateStatus.Playing, listener);
        public void Pause(IResponseListener listener) => Command("pause", MediaControlPlayStateStatus.Paused, listener);
        public void Stop(IResponseListener listener) => Command("stop", MediaControlPlayStateStatus.Idle, listener);
        public void Seek(long position, IResponseListener listener) => Command("seek " + position, state, listener, position);

        public void GetPlayState(IMediaControlPlayStateListener listener)
        {
            lock (clock) CheckEnd();
            listener.OnSuccess(state ?? MediaControlPlayStateStatus.Idle);
        }

        /// <summary>The clock's position and the media's length in milliseconds, and the media (none once ended or stopped).</summary>
        public void GetMediaData(IMediaControlMediaDataListener listener)
        {
            MediaControlMediaData data;
            lock (clock)
            {
                CheckEnd();
                var playing = state == MediaControlPlayStateStatus.Playing || state == MediaControlPlayStateStatus.Paused;
                data = new MediaControlMediaData(Position, durationMs, playing ? loaded : null);
            }
            listener.OnSuccess(data);
        }

        public void CloseMedia(LaunchSession launchSession, IResponseListener listener) => Command("close", MediaControlPlayStateStatus.Idle, listener);
        public void DisplayImage(MediaInfo mediaInfo, IMediaPlayerLaunchListener listener) { }
        public void DisplayImage(string url, string mimeType, string title, string description, string iconSrc, IMediaPlayerLaunchListener listener) { }
        public void PlayMedia(string url, string mimeType, string title, string description, string iconSrc, bool shouldLoop, IMediaPlayerLaunchListener listener) { }
        public IServiceSubscription SubscribeMediaInfo(IMediaPlayerMediaInfoListener listener) => null;
        public void FastForward(IResponseListener listener) { }
        public void Next(IResponseListener listener) { }
        public void Previous(IResponseListener listener) { }
        public void Rewind(IResponseListener listener) { }
        public IServiceSubscription SubscribePlayState(IMediaControlPlayStateListener listener) => null;

        long Position => Math.Min(positionMs + clock.ElapsedMilliseconds, durationMs);

        /// <summary>Logs the command and sets the play state (and the position, for a seek); the clock runs while Playing.</summary>
        void Command(string command, MediaControlPlayStateStatus next, IResponseListener listener = null, long? seekMs = null)
        {
            Android.Util.Log.Info(Tag, command);
            lock (clock)
            {
                CheckEnd();
                positionMs = seekMs ?? Position;
                clock.Reset();
                state = next;
                if (next == MediaControlPlayStateStatus.Playing && loaded != null) clock.Start();
            }
            listener?.OnSuccess((Java.Lang.Object)null);
        }

        void CheckEnd()
        {
            if (state != MediaControlPlayStateStatus.Playing || loaded == null || positionMs + clock.ElapsedMilliseconds < durationMs) return;
            positionMs = durationMs;
            clock.Reset();
            state = MediaControlPlayStateStatus.Finished;
        }
    }
}
