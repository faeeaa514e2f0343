/*
 * Supplies a hero banner's pager indicator colors: a border plus selected and unselected
 * backgrounds.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
{
    public interface IHeroBannerColors
    {
        Color PagerIndicatorBorder { get; }

        Color PagerIndicatorSelectedBackground { get; }
        
        Color PagerIndicatorUnselectedBackground { get; }
    }
}
