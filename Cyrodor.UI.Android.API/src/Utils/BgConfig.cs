using global::Android.Renderscripts;

namespace Cyrodor.UI.Android.API.Utils
{
    /// <summary>
    /// How a background bitmap is prepared: optional upscaling of small images, blur radius,
    /// saturation and alpha.
    /// </summary>
    public class BgConfig
    {
        public float Alpha { get; set; } = 1f;
        public int BlurRadius { get; set; }
        public RenderScript RenderScript { get; set; }
        public bool RenderScriptBlurEnabled { get; set; }
        public float Saturation { get; set; } = 1f;
        public int SmallCacheMinRes { get; set; }
        public bool UseSmallCache { get; set; }
    }
}
