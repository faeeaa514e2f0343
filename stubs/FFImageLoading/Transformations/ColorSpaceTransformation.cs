// Stand-in for the FFImageLoading colour matrix transformation: the library is not served on NuGet.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    /// <summary>
    /// Colour change given by a 5x5 RGBA matrix (rows red, green, blue, alpha, offset).
    /// </summary>
    public class ColorSpaceTransformation : ITransformation
    {
        public ColorSpaceTransformation(float[][] rgbawMatrix)
        {
            RGBAWMatrix = rgbawMatrix;
        }

        public float[][] RGBAWMatrix { get; }
    }
}
