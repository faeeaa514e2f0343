/*
 * Applies video element properties to an ExoPlayer PlayerView: control visibility, resize mode and
 * the attached player.
 */
using Com.Google.Android.Exoplayer2.UI;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.Video.Core;
using Cyrodor.Video.Core.Property;

namespace Cyrodor.Video.Android
{
    public class VideoImp : DisposablePropertyImp<PlayerView>, IVideoPropertyImp
    {
        private VideoContentMode videoContentMode;

        /// <summary>
        /// Turning controls on also shows them at once, and turning them off hides any that are
        /// visible.
        /// </summary>
        public bool UseDefaultControls
        {
            set
            {
                NativeView.UseController = value;

                if (value)
                {
                    NativeView.ShowController();
                }
                else
                {
                    NativeView.HideController();
                }
            }
        }

        public VideoContentMode VideoContentMode
        {
            get => videoContentMode;
            set
            {
                videoContentMode = value;
                // Fill stretches, AspectFit fits and AspectFill zooms to cover; any other value is
                // stored but leaves ResizeMode unchanged.
                switch (videoContentMode)
                {
                    case VideoContentMode.Fill:
                        NativeView.ResizeMode = AspectRatioFrameLayout.ResizeModeFill;
                        break;
                    case VideoContentMode.AspectFit:
                        NativeView.ResizeMode = AspectRatioFrameLayout.ResizeModeFit;
                        break;
                    case VideoContentMode.AspectFill:
                        NativeView.ResizeMode = AspectRatioFrameLayout.ResizeModeZoom;
                        break;
                }
            }
        }

        public void SetPlayer(IVideoPlayer videoPlayer)
        {
            // NativePlayer must be an ExoVideoPlayer, or the cast throws. A null player or
            // NativePlayer detaches the view by setting Player to null; otherwise reading
            // SimpleExoPlayer creates the ExoPlayer if none exists yet.
            var videoPlayerImp = (ExoVideoPlayer)videoPlayer?.NativePlayer;
            NativeView.Player = videoPlayerImp?.SimpleExoPlayer;
        }
    }
}
