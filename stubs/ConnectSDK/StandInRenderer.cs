// Stand-in for a DLNA renderer on the network (a device; there is none here): the media player and media
// control that ConnectSDK's DLNA service offers for it. It plays nothing: it writes each command it gets to
// the log and keeps the play state those commands give.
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
        MediaControlPlayStateStatus state;

        public StandInRenderer() : base(System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

        public IMediaPlayer MediaPlayer => this;
        public IMediaControl MediaControl => this;
        public CapabilityMethodsCapabilityPriorityLevel MediaPlayerCapabilityLevel => null;
        public CapabilityMethodsCapabilityPriorityLevel MediaControlCapabilityLevel => null;

        /// <summary>A renderer starts the media it is given.</summary>
        public void PlayMedia(MediaInfo mediaInfo, bool shouldLoop, IMediaPlayerLaunchListener listener)
        {
            Command("load " + mediaInfo.Url, MediaControlPlayStateStatus.Playing);
            listener?.OnSuccess((MediaPlayerMediaLaunchObject)null);
        }

        public void Play(IResponseListener listener) => Command("play", MediaControlPlayStateStatus.Playing, listener);
        public void Pause(IResponseListener listener) => Command("pause", MediaControlPlayStateStatus.Paused, listener);
        public void Stop(IResponseListener listener) => Command("stop", MediaControlPlayStateStatus.Idle, listener);
        public void Seek(long position, IResponseListener listener) => Command("seek " + position, state, listener);
        public void GetPlayState(IMediaControlPlayStateListener listener) => listener.OnSuccess(state ?? MediaControlPlayStateStatus.Idle);

        /// <summary>No position is reported: nothing plays.</summary>
        public void GetMediaData(IMediaControlMediaDataListener listener) { }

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

        void Command(string command, MediaControlPlayStateStatus next, IResponseListener listener = null)
        {
            Android.Util.Log.Info(Tag, command);
            state = next;
            listener?.OnSuccess((Java.Lang.Object)null);
        }
    }
}
