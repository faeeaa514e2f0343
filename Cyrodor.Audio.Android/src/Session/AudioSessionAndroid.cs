/*
 * Holds one Android MediaSession and releases and disposes the previous one whenever a new one is
 * assigned or the session is cleared. It also toggles the session's active flag, logging failures
 * instead of throwing them.
 */
using System;
using Android.Media.Session;
using Cyrodor.Audio.Core.Session;
using Cyrodor.UI.Core.API.Logging;

namespace Cyrodor.Audio.Android.Session
{
    public class AudioSessionAndroid : IAudioSessionAndroid
    {
        private MediaSession mediaSession;

        public MediaSession MediaSession
        {
            get => mediaSession;
            set
            {
                // Assigning releases the current session first, so at most one session is held at
                // a time.
                ClearMediaSession();
                mediaSession = value;
            }
        }

        public void ActivateSession(bool isActive)
        {
            try
            {
                // With no session, nothing happens; any exception from setting the active flag is
                // logged as a warning and not rethrown.
                if (mediaSession != null)
                {
                    MediaSession.Active = isActive;
                }
            }
            catch (Exception ex)
            { 
                Logs.Warning("ActivateMediaSession failed" + ex.Message);
            }
        }

        public void ClearMediaSession()
        {
            // Release comes before Dispose so the platform session ends before its managed wrapper
            // is freed.
            mediaSession?.Release();
            mediaSession?.Dispose();
            mediaSession = null;
        }

        public void SetupAudioSession(AudioSessionCategory category)
        {
        }
    }
}
