/*
 * Supplies the single text color for checkbox items.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    public interface ICheckboxItemColors
    {
        Color Text { get; }
    }
}
