// Stand-in for the ConnectSDK Java library (com.connectsdk.service.capability): its Java side is not here.
using Android.Graphics;
using Android.Runtime;
using Com.Connectsdk.Core;
using Com.Connectsdk.Service.Capability.Listeners;
using Com.Connectsdk.Service.Command;
using Com.Connectsdk.Service.Sessions;

namespace Com.Connectsdk.Service.Capability.Listeners
{
    public interface IErrorListener : IJavaObject
    {
        void OnError(ServiceCommandError error);
    }

    public interface IResponseListener : IErrorListener
    {
        void OnSuccess(Java.Lang.Object response);
    }
}

namespace Com.Connectsdk.Service.Capability
{
    /// <summary>The Java enum MediaControl.PlayStateStatus that a device reports.</summary>
    [Java.Interop.JavaClassStandIn(Name)]
    sealed class MediaControlPlayStateStatusClass : Java.Interop.JavaEnumStandIn
    {
        const string Name = "com/connectsdk/service/capability/MediaControl$PlayStateStatus";

        public MediaControlPlayStateStatusClass() : base(Name, "Unknown", "Idle", "Playing", "Paused", "Buffering", "Finished") { }
    }

    /// <summary>The Java class MediaControl.MediaData a device answers with: its fields position, duration (Long, ms) and mediaInfo.</summary>
    [Java.Interop.JavaClassStandIn(Name)]
    sealed class MediaControlMediaDataClass : Java.Interop.JavaClassStandIn
    {
        const string Name = "com/connectsdk/service/capability/MediaControl$MediaData";

        public MediaControlMediaDataClass() : base(Name) { }

        public override object NewInstance(string signature, object[] args) =>
            new Fields { ["position"] = new Java.Lang.Long((long)args[0]), ["duration"] = new Java.Lang.Long((long)args[1]), ["mediaInfo"] = args[2] };

        sealed class Fields : System.Collections.Generic.Dictionary<string, object>, Java.Interop.IJavaObjectStandIn
        {
            public string JniTypeName => Name;
            public object Invoke(string member, object[] args) => throw new Java.Lang.UnsupportedOperationException(Name + "." + member + " has no stand-in");
            public object GetField(string member) => this[NameOf(member)];
            public void SetField(string member, object value) => this[NameOf(member)] = value;
            public bool IsInstanceOf(string jniTypeName) => jniTypeName == Name;
        }
    }

    /// <summary>
    /// In ConnectSDK the capability priority level is an enum with graded levels; here it is an
    /// empty class that has no values to compare.
    /// </summary>
    public sealed class CapabilityMethodsCapabilityPriorityLevel : Java.Lang.Object { }

    public interface ICapabilityMethods : IJavaObject { }

    public interface IMediaControlMediaDataListener : IErrorListener
    {
        void OnSuccess(MediaControlMediaData mediaData);
    }

    public interface IMediaControlPlayStateListener : IErrorListener
    {
        void OnSuccess(MediaControlPlayStateStatus playStateStatus);
    }

    public interface IMediaPlayerLaunchListener : IErrorListener
    {
        void OnSuccess(MediaPlayerMediaLaunchObject mediaLaunchObject);
    }

    public interface IMediaPlayerMediaInfoListener : IErrorListener
    {
        void OnSuccess(MediaInfo mediaInfo);
    }

    /// <summary>
    /// These listeners declare no methods here, while in ConnectSDK each extends ResponseListener
    /// and so has onSuccess, for its result type, and onError.
    /// </summary>
    public interface IVolumeControlMuteListener : IJavaObject { }

    public interface IVolumeControlVolumeListener : IJavaObject { }

    public interface ILauncherAppInfoListener : IJavaObject { }

    public interface ILauncherAppLaunchListener : IJavaObject { }

    public interface ILauncherAppListListener : IJavaObject { }

    public interface ILauncherAppStateListener : IJavaObject { }

    /// <summary>
    /// Volume control has no members here, unlike ConnectSDK's, which declares volume up and down,
    /// getting and setting the volume and the mute state, and subscriptions to both.
    /// </summary>
    public interface IVolumeControl : ICapabilityMethods { }

    public interface IMediaControl : ICapabilityMethods
    {
        IMediaControl MediaControl { get; }
        CapabilityMethodsCapabilityPriorityLevel MediaControlCapabilityLevel { get; }
        void FastForward(IResponseListener listener);
        void GetMediaData(IMediaControlMediaDataListener listener);
        void GetPlayState(IMediaControlPlayStateListener listener);
        void Next(IResponseListener listener);
        void Pause(IResponseListener listener);
        void Play(IResponseListener listener);
        void Previous(IResponseListener listener);
        void Rewind(IResponseListener listener);
        void Seek(long position, IResponseListener listener);
        void Stop(IResponseListener listener);
        IServiceSubscription SubscribePlayState(IMediaControlPlayStateListener listener);
    }

    public interface IMediaPlayer : ICapabilityMethods
    {
        IMediaPlayer MediaPlayer { get; }
        CapabilityMethodsCapabilityPriorityLevel MediaPlayerCapabilityLevel { get; }
        void CloseMedia(LaunchSession launchSession, IResponseListener listener);
        void DisplayImage(MediaInfo mediaInfo, IMediaPlayerLaunchListener listener);
        void DisplayImage(string url, string mimeType, string title, string description, string iconSrc, IMediaPlayerLaunchListener listener);
        void PlayMedia(MediaInfo mediaInfo, bool shouldLoop, IMediaPlayerLaunchListener listener);
        void PlayMedia(string url, string mimeType, string title, string description, string iconSrc, bool shouldLoop, IMediaPlayerLaunchListener listener);
        IServiceSubscription SubscribeMediaInfo(IMediaPlayerMediaInfoListener listener);
    }

    public interface IPlaylistControl : ICapabilityMethods
    {
        IPlaylistControl PlaylistControl { get; }
        CapabilityMethodsCapabilityPriorityLevel PlaylistControlCapabilityLevel { get; }
        void JumpToTrack(long index, IResponseListener listener);
        void Next(IResponseListener listener);
        void Previous(IResponseListener listener);
        void SetPlayMode(PlaylistControlPlayMode playMode, IResponseListener listener);
    }

    public interface IKeyControl : ICapabilityMethods
    {
        IKeyControl KeyControl { get; }
        CapabilityMethodsCapabilityPriorityLevel KeyControlCapabilityLevel { get; }
        void Back(IResponseListener listener);
        void Down(IResponseListener listener);
        void Home(IResponseListener listener);
        void Left(IResponseListener listener);
        void Ok(IResponseListener listener);
        void Right(IResponseListener listener);
        void SendKeyCode(KeyControlKeyCode keyCode, IResponseListener listener);
        void Up(IResponseListener listener);
    }

    public interface IMouseControl : ICapabilityMethods
    {
        IMouseControl MouseControl { get; }
        CapabilityMethodsCapabilityPriorityLevel MouseControlCapabilityLevel { get; }
        void Click();
        void ConnectMouse();
        void DisconnectMouse();
        void Move(PointF distance);
        void Move(double dx, double dy);
        void Scroll(PointF distance);
        void Scroll(double dx, double dy);
    }

    public interface IPowerControl : ICapabilityMethods
    {
        IPowerControl PowerControl { get; }
        CapabilityMethodsCapabilityPriorityLevel PowerControlCapabilityLevel { get; }
        void PowerOff(IResponseListener listener);
        void PowerOn(IResponseListener listener);
    }

    public partial interface ILauncher : ICapabilityMethods
    {
        ILauncher Launcher { get; }
        void CloseApp(LaunchSession launchSession, IResponseListener listener);
        void GetAppList(ILauncherAppListListener listener);
        void GetAppState(LaunchSession launchSession, ILauncherAppStateListener listener);
        void GetRunningApp(ILauncherAppInfoListener listener);
        void LaunchApp(string appId, ILauncherAppLaunchListener listener);
        void LaunchAppStore(string appId, ILauncherAppLaunchListener listener);
        void LaunchAppWithInfo(AppInfo appInfo, ILauncherAppLaunchListener listener);
        void LaunchAppWithInfo(AppInfo appInfo, Java.Lang.Object parameters, ILauncherAppLaunchListener listener);
        void LaunchBrowser(string url, ILauncherAppLaunchListener listener);
        void LaunchHulu(string contentId, ILauncherAppLaunchListener listener);
        void LaunchNetflix(string contentId, ILauncherAppLaunchListener listener);
        void LaunchYouTube(string contentId, ILauncherAppLaunchListener listener);
        void LaunchYouTube(string contentId, float startTime, ILauncherAppLaunchListener listener);
        IServiceSubscription SubscribeAppState(LaunchSession launchSession, ILauncherAppStateListener listener);
        IServiceSubscription SubscribeRunningApp(ILauncherAppInfoListener listener);
    }
}
