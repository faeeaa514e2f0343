/*
 * Declares a background color and a text color for the contact-us info view.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface IContactUsInfoColors
    {
        Color Background { get; }
        Color Text { get; }
    }
}
