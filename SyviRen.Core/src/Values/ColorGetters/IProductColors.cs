/*
 * Supplies product view colors: a list of background gradients, an inside container background,
 * and title, subtitle and price text.
 */
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface IProductColors
    {
        List<GradientInfo> BackgroundGradients { get; }

        Color InsideContainerBackground { get;  }

        Color PriceText { get; }

        Color SubtitleText { get; }

        Color TitleText { get; }
    }
}
