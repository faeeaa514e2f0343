/*
 * Supplies the background and text colors for contact-us information.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface IContactUsInfoColors
    {
        Color Background { get;  }
        Color Text { get; }
    }
}
