using System;
using Android.Content;
using Android.Widget;
using Com.Google.Ads.Interactivemedia.V3.Api.Player;
using SyviRen.Core.Ads;

namespace SyviRen.Android.Ads
{
    /// <summary>
    /// The player the IMA SDK plays pre-roll ads in: the shared video view, with the manager's
    /// current state.
    /// </summary>
    public class VideoAdPlayerAdapter : Java.Lang.Object, IVideoAdPlayer
    {
        private readonly Context context;
        private readonly VideoView videoView;
        private readonly Func<ImaManagerState> getState;

        public VideoAdPlayerAdapter(Context context, VideoView videoView, Func<ImaManagerState> getState)
        {
            this.context = context;
            this.videoView = videoView ?? throw new ArgumentNullException(nameof(videoView));
            this.getState = getState ?? throw new ArgumentNullException(nameof(getState));
        }
    }
}
