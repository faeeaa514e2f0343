// Stand-in for the Android platform (Android.Widget.VideoView): there is no media decoder here; the view holds the video it is given and never starts playing it.
using Android.Content;

namespace Android.Widget
{
    public class VideoView : Android.Views.View
    {
        public VideoView(Context context) : base(context) { }

        public Android.Net.Uri VideoUri { get; private set; }
        public bool IsPlaying { get; private set; }
        public int CurrentPosition => 0;

        /// <summary>-1 while no video is prepared, as on a device.</summary>
        public int Duration => -1;

        public void SetVideoURI(Android.Net.Uri uri) => VideoUri = uri;
        public void StopPlayback() => IsPlaying = false;
    }
}
