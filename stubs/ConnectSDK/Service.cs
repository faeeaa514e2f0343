// Stand-in for the ConnectSDK Java library (com.connectsdk.service): its Java side is not here.
using System;
using Android.Runtime;

namespace Com.Connectsdk.Service
{
    /// <summary>A service a device offers; its subclasses implement the capability interfaces.</summary>
    public class DeviceService : Java.Lang.Object
    {
        protected DeviceService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public sealed class PairingType : Java.Lang.Object { }
    }
}

namespace Com.Connectsdk.Service.Command
{
    public class ServiceCommandError : Java.Lang.Exception
    {
        public ServiceCommandError(int code, string message) : base(message)
        {
            Code = code;
        }

        public int Code { get; }
    }

    public interface IServiceSubscription : IJavaObject { }
}

namespace Com.Connectsdk.Service.Config
{
    public class ServiceDescription : Java.Lang.Object { }

    public class ServiceConfig : Java.Lang.Object { }
}

namespace Com.Connectsdk.Service.Upnp
{
    public class DLNAHttpServer : Java.Lang.Object { }
}

namespace Com.Connectsdk.Service.Sessions
{
    public class LaunchSession : Java.Lang.Object { }
}

namespace Com.Connectsdk.Core
{
    public class AppInfo : Java.Lang.Object { }

    /// <summary>The media a player is asked to play, and the media a device reports back.</summary>
    public class MediaInfo : Java.Lang.Object
    {
        public string Url { get; private set; }
        public string MimeType { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public string MediaId { get; private set; }
        public string SenderId { get; private set; }

        public class Builder
        {
            readonly MediaInfo info = new MediaInfo();

            public Builder(string url, string mimeType)
            {
                info.Url = url;
                info.MimeType = mimeType;
            }

            public Builder SetTitle(string title) { info.Title = title; return this; }
            public Builder SetDescription(string description) { info.Description = description; return this; }
            public Builder SetMediaId(string mediaId) { info.MediaId = mediaId; return this; }
            public Builder SetSenderId(string senderId) { info.SenderId = senderId; return this; }
            /// <summary>
            /// Build hands back the one MediaInfo this builder fills, so a setter called after
            /// Build changes media already built; the library's builder makes a new MediaInfo on
            /// each build.
            /// </summary>
            public MediaInfo Build() => info;
        }
    }
}
