/*
 * Declares the overlay menu background, image container, item title and side menu colors.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface IOverlayMenuColors
    {
        Color Background { get; }
        Color ImageContainerBackground { get; }
        Color ItemTitleText { get; }
        Color SideMenuBackground { get; }
    }
}
