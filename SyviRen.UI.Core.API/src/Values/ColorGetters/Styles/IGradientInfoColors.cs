/*
 * Named gradients such as blue, green and showcase, each given as a list of colors rather than a
 * single color.
 */
using Cyrodor.UI.Core.API.Graphic;
using System.Collections.Generic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Styles
{
    public interface IGradientInfoColors
    {
        List<Color> Basic { get; }
        List<Color> Blue { get; }
        List<Color> Green { get; }
        List<Color> Orange { get; }
        List<Color> Pink { get; }
        List<Color> Showcase { get; }
        List<Color> Yellow { get; }
    }
}
