/*
 * Registers the Android audio implementations with a dependency container, guarded so only the
 * first Setup call registers anything.
 */
using Cyrodor.Audio.Android.Media;
using Cyrodor.Audio.Android.Route;
using Cyrodor.Audio.Android.Session;
using Cyrodor.Audio.Core.Media;
using Cyrodor.Audio.Core.Route;
using Cyrodor.Audio.Core.Session;
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.Audio.Android.Factory
{
    public static class AudioFactory
    {
        private static bool _initialized;

        public static void Setup(IContainer container)
        {
            if (!_initialized)
            {
                _initialized = true;

                container.Register<IAudioFocusManager, AudioFocusManagerAndroid>(Scope.Singleton);
                container.Register<IRouteChangeDetector, RouteChangeDetectorAndroid>(Scope.Singleton);
                // The method group is passed as a factory, so IAudioSession resolves through
                // IAudioSessionAndroid to that singleton; it is only invoked when resolved, after
                // the registration below.
                container.Register<IAudioSession>(container.GetService<IAudioSessionAndroid>, Scope.Singleton);
                container.Register<IAudioSessionAndroid, AudioSessionAndroid>(Scope.Singleton);
                // Transient, so each resolve yields a separate player.
                container.Register<IAudioPlayer, AudioPlayerAndroid>(Scope.Transient);
            }
        }
    }
}
