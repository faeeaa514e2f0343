/*
 * Supplies overlay menu colors: background, side menu background, image container background and
 * item title text.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface IOverlayMenuColors
    {
        Color Background { get;  }

        Color ImageContainerBackground { get; }

        Color ItemTitleText { get; }
        
        Color SideMenuBackground { get; }
    }
}
