/*
 * Registers the Android video implementations with the UI framework on the first call only; later
 * calls return at once because _initialized is already set. Each VideoElement gets a new
 * PlayerView built with the AndroidApplicationContext that the container resolves at creation
 * time. The container maps the video property and player interfaces to VideoImp and
 * ExoVideoPlayer.
 */
using Android.Content;
using Com.Google.Android.Exoplayer2.UI;
using Java.Lang;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.Video.Core;
using Cyrodor.Video.Core.Property;
using Object = Java.Lang.Object;


namespace Cyrodor.Video.Android
{
    public static class VideoFactory
    {
        private static bool _initialized;

        public static void Setup(IContainer container)
        {
            if (_initialized)
            {
                return;
            }

            _initialized = true;

            ComponentImplementorFactory.Instance.AddComponent(typeof(VideoElement), info => new PlayerView(container.GetService<AndroidApplicationContext>()));

            container.Register<IVideoPropertyImp, VideoImp>();
            container.Register<IVideoPlayerImp, ExoVideoPlayer>();
            container.Register<VideoPlayerController, VideoPlayerController>();
        }
    }
}
