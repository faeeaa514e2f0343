/*
 * Requests and abandons Android audio focus for music playback and republishes system focus
 * changes as AudioFocusState events. One lazily created listener receives the system callbacks
 * through the nested bridge class and forwards them to OnAudioFocusChange. On API levels above O
 * the request goes through a cached focus request object built with that listener. Lower levels
 * pass the listener directly. A lock guards the registered flag, the listener and the request
 * object. The flag keeps a repeated request or release from reaching the system twice.
 */
using System;
using System.Linq;
using Android.Media;
using Android.OS;
using Cyrodor.Audio.Core.Session;
using Cyrodor.UI.Android.API;

namespace Cyrodor.Audio.Android.Session
{
    public class AudioFocusManagerAndroid : Java.Lang.Object, IAudioFocusManager
    {
        private readonly AndroidApplicationContext androidApplicationContext;
        private AudioFocusRequestClass audioFocusRequest;
        private AudioManager audioManager;

        private readonly object focusLock = new object();
        private AudioManager.IOnAudioFocusChangeListener listener;
        /// <summary>
        /// Starts as an empty delegate so the event can be raised without a null check.
        /// </summary>
        private Action<AudioFocusState> audioFocusChanged = delegate { };
        private bool registered = false;

        public event Action<AudioFocusState> AudioFocusChanged
        {
            add
            {
                // Adding the same handler twice keeps a single subscription, so it runs once per
                // change; delegates are equal when they share method and target.
                if (audioFocusChanged.GetInvocationList().Contains(value) == false)
                {
                    audioFocusChanged += value;
                }
            }
            remove => audioFocusChanged -= value;
        }

        /// <summary>
        /// Throws on a null context because the audio manager is later looked up through it.
        /// </summary>
        public AudioFocusManagerAndroid(AndroidApplicationContext androidApplicationContext) => this.androidApplicationContext = androidApplicationContext ?? throw new ArgumentNullException(nameof(androidApplicationContext));

        public void DisposeResources()
        {
            lock (focusLock)
            {
                // Focus is abandoned first because the abandon calls need the listener and request
                // object disposed next; the lock is reentrant, so the nested lock in ReleaseFocus
                // does not block.
                ReleaseFocus();
                if (listener != null)
                {
                    listener?.Dispose();
                    listener = null;
                }

                audioFocusRequest?.Dispose();
                audioFocusRequest = null;
            }
        }

        public void OnAudioFocusChange(AudioFocus focusChange)
        {
            // All three gain kinds collapse into one Gain state; any value not listed here raises
            // nothing.
            switch (focusChange)
            {
                case AudioFocus.Gain:
                case AudioFocus.GainTransient:
                case AudioFocus.GainTransientExclusive:
                    {
                        audioFocusChanged(AudioFocusState.Gain);
                        break;
                    }
                case AudioFocus.LossTransientCanDuck:
                    {
                        audioFocusChanged(AudioFocusState.LossTransientCanDuck);
                        break;
                    }
                case AudioFocus.LossTransient:
                    {
                        audioFocusChanged(AudioFocusState.LossTransient);
                        break;
                    }
                case AudioFocus.Loss:
                    {
                        audioFocusChanged(AudioFocusState.Loss);
                        break;
                    }
            }
        }

        public void ReleaseFocus()
        {
            lock (focusLock)
            {
                if (registered)
                {
                    // Cleared before the system call, so a second release does nothing even if the
                    // abandon call throws.
                    registered = false;
                    // Strictly greater than O, so API level O itself takes the listener-based
                    // call.
                    if (Build.VERSION.SdkInt > BuildVersionCodes.O)
                    {
                        // If the system service could not be obtained, releasing only clears the
                        // flag.
                        MyAudioManager?.AbandonAudioFocusRequest(audioFocusRequest);
                    }
                    else
                    {
                        MyAudioManager?.AbandonAudioFocus(listener);
                    }
                }
            }
        }

        public bool RequestFocus()
        {
            lock (focusLock)
            {
                // Created before the request object because MakeAudioFocusRequestClass attaches
                // this listener to it.
                if (listener == null)
                {
                    listener = new FocusChangeListener(OnAudioFocusChange);
                }
                if (registered == false)
                {
                    // Set before the request is made and then replaced by its outcome, so only a
                    // granted request counts as registered and a later ReleaseFocus will abandon it.
                    registered = true;
                    if (Build.VERSION.SdkInt > BuildVersionCodes.O)
                    {
                        // Built once and reused across requests until DisposeResources disposes
                        // it.
                        if (audioFocusRequest == null)
                        {
                            audioFocusRequest = MakeAudioFocusRequestClass();
                        }

                        // A denied request returns false and leaves registered false, so the next
                        // call asks the system again.
                        return registered = MyAudioManager.RequestAudioFocus(audioFocusRequest) == AudioFocusRequest.Granted;
                    }
                    else
                    {
                        return registered = MyAudioManager.RequestAudioFocus(listener, Stream.Music, AudioFocus.Gain) == AudioFocusRequest.Granted;
                    }
                }
                else
                {
                    // When focus is already held, this returns true without asking the system
                    // again.
                    return true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Runs only for managed disposal: it releases focus and native objects, drops all
                // subscribers and disposes the cached audio manager.
                DisposeResources();
                audioFocusChanged = delegate { };
                audioManager?.Dispose();
                audioManager = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fetched from the application context on first use and cached; the as-cast gives null if
        /// the service is not an AudioManager, and the next access then tries again.
        /// </summary>
        private AudioManager MyAudioManager => audioManager ?? (audioManager = androidApplicationContext.Application.GetSystemService(global::Android.Content.Context.AudioService) as AudioManager);

        private AudioFocusRequestClass MakeAudioFocusRequestClass()
        {
            // The builders are disposed when the method ends, after Build has produced the
            // attributes and the request; the legacy music stream matches the stream used on older
            // API levels.
            using var attributes = new AudioAttributes.Builder();
            attributes.SetLegacyStreamType(Stream.Music);
            using var requestClass = new AudioFocusRequestClass.Builder(AudioFocus.Gain);
            requestClass.SetAudioAttributes(attributes.Build()).SetOnAudioFocusChangeListener(listener);

            return requestClass.Build();
        }

        /// <summary>
        /// Bridges the Java focus callback to a managed delegate, so the outer class does not
        /// register itself as the listener.
        /// </summary>
        internal class FocusChangeListener : Java.Lang.Object, AudioManager.IOnAudioFocusChangeListener
        {
            private readonly Action<AudioFocus> callback;
            public FocusChangeListener(Action<AudioFocus> audioChangeCallback) => callback = audioChangeCallback;
            public void OnAudioFocusChange(AudioFocus focusChange) => callback(focusChange);
        }
    }
}
