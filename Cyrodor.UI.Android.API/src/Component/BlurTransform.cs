using FFImageLoading.Work;

namespace Cyrodor.UI.Android.API.Component
{
    /// <summary>
    /// Blur of a loaded image by the given radius (pixels).
    /// </summary>
    public class BlurTransform : ITransformation
    {
        public BlurTransform(int radius)
        {
            Radius = radius;
        }

        public int Radius { get; }
    }
}
