/*
 * Carries one playback failure: its error category, message, and source URL when one is known.
 */
using Cyrodor.Audio.Core.Media;

namespace Cyrodor.Audio.Android.Media
{
    internal class ExoPlayerError
    {
        public AudioErrorType ErrorType { get; set; }

        public string Message { get; set; }

        public string Url { get; set; }
    }
}
