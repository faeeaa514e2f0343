/*
 * Colors for a hero banner pager indicator: its border, selected background and unselected
 * background.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    public interface IHeroBannerColors
    {
        Color PagerIndicatorBorder { get; }
        Color PagerIndicatorSelectedBackground { get; }
        Color PagerIndicatorUnselectedBackground { get; }
    }
}
