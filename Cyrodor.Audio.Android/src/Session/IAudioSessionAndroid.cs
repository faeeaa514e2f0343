/*
 * Extends the audio session contract with a settable Android MediaSession.
 */
using Android.Media.Session;
using Cyrodor.Audio.Core.Session;

namespace Cyrodor.Audio.Android.Session
{
    public interface IAudioSessionAndroid : IAudioSession
    {
        MediaSession MediaSession { get; set; }
    }
}
