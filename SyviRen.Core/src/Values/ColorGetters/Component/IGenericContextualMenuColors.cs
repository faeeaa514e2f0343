/*
 * Supplies the generic contextual menu's colors: a background plus cancel and menu-item buttons.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
{
    public interface IGenericContextualMenuColors
    {
        Color Background { get; }

        /// <summary>
        /// Each button has normal and pressed colors for both background and text, four per button.
        /// </summary>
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
