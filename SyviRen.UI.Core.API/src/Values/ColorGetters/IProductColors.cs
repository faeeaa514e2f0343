/*
 * Declares the product colors. The background gradients come as a mutable list, so their count is
 * not fixed by this contract.
 */
using Cyrodor.UI.Core.API.Graphic;
using System.Collections.Generic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface IProductColors
    {
        List<GradientInfo> BackgroundGradients { get; }
        Color InsideContainerBackground { get; }
        Color PriceText { get; }
        Color SubtitleText { get; }
        Color TitleText { get; }
    }
}
