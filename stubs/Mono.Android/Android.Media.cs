// Stand-in for the Android platform (Android.Media, Android.Media.Session): there is no sound device here.
// The audio manager keeps the focus stack and stream volumes; the host tells it of focus changes.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Media
{
    public enum AudioFocus
    {
        None = 0, Gain = 1, GainTransient = 2, GainTransientMayDuck = 3, GainTransientExclusive = 4,
        Loss = -1, LossTransient = -2, LossTransientCanDuck = -3
    }

    public enum AudioFocusRequest { Failed = 0, Granted = 1, Delayed = 2 }

    public enum Stream { VoiceCall = 0, System = 1, Ring = 2, Music = 3, Alarm = 4, Notification = 5 }

    public class AudioAttributes : Java.Lang.Object
    {
        public Stream LegacyStreamType { get; private set; } = Stream.Music;

        public class Builder : Java.Lang.Object
        {
            Stream streamType = Stream.Music;

            public Builder SetLegacyStreamType(Stream streamType)
            {
                this.streamType = streamType;
                return this;
            }

            public AudioAttributes Build() => new AudioAttributes { LegacyStreamType = streamType };
        }
    }

    public class AudioFocusRequestClass : Java.Lang.Object
    {
        public AudioFocus FocusGain { get; private set; }
        public AudioAttributes AudioAttributes { get; private set; }
        public AudioManager.IOnAudioFocusChangeListener Listener { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly AudioFocus focusGain;
            AudioAttributes attributes;
            AudioManager.IOnAudioFocusChangeListener listener;

            public Builder(AudioFocus focusGain) { this.focusGain = focusGain; }

            public Builder SetAudioAttributes(AudioAttributes attributes)
            {
                this.attributes = attributes;
                return this;
            }

            public Builder SetOnAudioFocusChangeListener(AudioManager.IOnAudioFocusChangeListener listener)
            {
                this.listener = listener;
                return this;
            }

            public AudioFocusRequestClass Build() =>
                new AudioFocusRequestClass { FocusGain = focusGain, AudioAttributes = attributes, Listener = listener };
        }
    }

    /// <summary>
    /// Audio focus as a stack of holders: a request puts its listener on top (the holder below is told it lost
    /// focus), an abandon removes it (the new top is told it gained focus). Context.AudioService answers one.
    /// </summary>
    public class AudioManager : Java.Lang.Object
    {
        public const string ActionAudioBecomingNoisy = "android.media.AUDIO_BECOMING_NOISY";

        readonly List<IOnAudioFocusChangeListener> holders = new List<IOnAudioFocusChangeListener>();
        readonly Dictionary<Stream, int> volumes = new Dictionary<Stream, int>();

        public interface IOnAudioFocusChangeListener : IJavaObject
        {
            void OnAudioFocusChange(AudioFocus focusChange);
        }

        /// <summary>The listener holding focus now, or null.</summary>
        public IOnAudioFocusChangeListener FocusHolder
        {
            get { lock (holders) return holders.Count > 0 ? holders[holders.Count - 1] : null; }
        }

        public AudioFocusRequest RequestAudioFocus(IOnAudioFocusChangeListener listener, Stream streamType, AudioFocus durationHint)
        {
            IOnAudioFocusChangeListener previous;
            lock (holders)
            {
                previous = FocusHolder;
                holders.Remove(listener);
                holders.Add(listener);
            }
            if (previous != null && previous != listener)
            {
                previous.OnAudioFocusChange(durationHint == AudioFocus.Gain ? AudioFocus.Loss
                    : durationHint == AudioFocus.GainTransientMayDuck ? AudioFocus.LossTransientCanDuck : AudioFocus.LossTransient);
            }
            // Every request is granted in this stub, while Android can answer Failed (for example
            // during a phone call) or Delayed.
            return AudioFocusRequest.Granted;
        }

        public AudioFocusRequest RequestAudioFocus(AudioFocusRequestClass focusRequest) =>
            RequestAudioFocus(focusRequest.Listener, focusRequest.AudioAttributes?.LegacyStreamType ?? Stream.Music, focusRequest.FocusGain);

        public AudioFocusRequest AbandonAudioFocus(IOnAudioFocusChangeListener listener)
        {
            IOnAudioFocusChangeListener next = null;
            lock (holders)
            {
                var wasHolder = FocusHolder == listener;
                holders.Remove(listener);
                if (wasHolder) next = FocusHolder;
            }
            next?.OnAudioFocusChange(AudioFocus.Gain);
            return AudioFocusRequest.Granted;
        }

        public AudioFocusRequest AbandonAudioFocusRequest(AudioFocusRequestClass focusRequest) => AbandonAudioFocus(focusRequest.Listener);

        /// <summary>What the system does when another app takes or returns focus: tells the holder.</summary>
        public void DispatchAudioFocusChange(AudioFocus focusChange) => FocusHolder?.OnAudioFocusChange(focusChange);

        /// <summary>
        /// The stub gives a fixed 15 for every stream, while Android reports a per-device maximum
        /// that can differ between streams.
        /// </summary>
        public int GetStreamMaxVolume(Stream streamType) => 15;

        public int GetStreamVolume(Stream streamType)
        {
            lock (volumes) return volumes.TryGetValue(streamType, out var volume) ? volume : GetStreamMaxVolume(streamType) / 2;
        }

        public void SetStreamVolume(Stream streamType, int index, int flags)
        {
            // The flags are ignored here, so nothing like Android's volume panel is shown for any
            // flag.
            lock (volumes) volumes[streamType] = Math.Max(0, Math.Min(index, GetStreamMaxVolume(streamType)));
        }
    }
}

namespace Android.Media.Session
{
    public class MediaSession : Java.Lang.Object
    {
        public bool Active { get; set; }

        public void Release() => Active = false;
    }
}
