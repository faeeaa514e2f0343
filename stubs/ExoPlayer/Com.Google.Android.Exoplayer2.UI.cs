// Stand-in for ExoPlayer (Com.Google.Android.Exoplayer2.UI): no video is drawn here. The view keeps its
// player, resize mode and whether its controller is used and shown.
using Android.Content;
using Android.Widget;

namespace Com.Google.Android.Exoplayer2.UI
{
    public class AspectRatioFrameLayout : FrameLayout
    {
        public const int ResizeModeFit = 0;
        public const int ResizeModeFill = 3;
        public const int ResizeModeZoom = 4;

        public AspectRatioFrameLayout(Context context) : base(context) { }
    }

    public class PlayerView : FrameLayout
    {
        bool useController = true;

        public PlayerView(Context context) : base(context) { }

        public SimpleExoPlayer Player { get; set; }

        public int ResizeMode { get; set; } = AspectRatioFrameLayout.ResizeModeFit;

        public bool IsControllerVisible { get; private set; }

        public bool UseController
        {
            get => useController;
            set
            {
                useController = value;
                if (!value) IsControllerVisible = false;
            }
        }

        public void ShowController() => IsControllerVisible = useController;

        public void HideController() => IsControllerVisible = false;
    }
}
