/*
 * Each getter returns a List<Color> for a named palette instead of a single Color. The interface
 * does not fix how many colours a list holds.
 */
namespace SyviRen.Core.Values.ColorGetters.Styles
{
    using System.Collections.Generic;
    using Cyrodor.UI.Core.API.Graphic;

    public interface IGradientInfoColors {
        List<Color> Basic { get; }
        List<Color> Blue { get; }
        List<Color> Green { get; }
        List<Color> Orange { get; }
        List<Color> Pink { get; }
        List<Color> Showcase { get; }
        List<Color> Yellow { get; }
    }
}
