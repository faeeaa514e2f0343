/*
 * Adds a saturation colour matrix to an image through FFImageLoading's colour-space transformation
 * and returns the same image so calls can be chained.
 */
using Cyrodor.UI.Core.API.UIElement;
using FFImageLoading.Transformations;

namespace Cyrodor.UI.Core.API.Extension
{
    public static class ImageExtension
    {
        public static Image Saturation(this Image image, float saturation, float alpha = 1)
        {
            // The three channel weights sum to 1, which keeps an even grey at its level when
            // colour is removed.
            float rval = 0.3086f;
            float gval = 0.6094f;
            float bval = 0.0820f;
            
            // At saturation 1 each part is 0, so the colour block is the identity. At 0 only the
            // weights remain. Values above 1 make the parts negative and boost colour.
            var redPart = (1f - saturation) * rval;
            var greenPart = (1f - saturation) * gval;
            var bluePart = (1f - saturation) * bval;

            float[][] transform = {
                new float[] { redPart + saturation, redPart, redPart, 0, 0 },
                new float[] { greenPart, greenPart + saturation, greenPart, 0, 0 },
                new float[] { bluePart, bluePart, bluePart + saturation, 0, 0 },
                new float[] { 0, 0.0f, 0, alpha, 0.0f },
                new float[] { 0, 0, 0, 0, 1.0f },
            };

            image.AddTransform(new ColorSpaceTransformation(transform));
            
            return image;
        }
    }
}
