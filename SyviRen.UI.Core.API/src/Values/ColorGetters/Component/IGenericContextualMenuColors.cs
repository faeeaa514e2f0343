/*
 * Colors for the generic contextual menu: a background, plus cancel and menu item buttons. Each
 * button has normal and pressed colors for both its background and its text, so it uses four
 * colors.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    public interface IGenericContextualMenuColors
    {
        Color Background { get; }
        Color CancelButtonBackgroundNormal { get; }
        Color CancelButtonBackgroundPressed { get; }
        Color CancelButtonTextNormal { get; }
        Color CancelButtonTextPressed { get; }
        Color MenuItemButtonBackgroundNormal { get; }
        Color MenuItemButtonBackgroundPressed { get; }
        Color MenuItemButtonTextNormal { get; }
        Color MenuItemButtonTextPressed { get; }
    }
}
