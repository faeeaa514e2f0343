/*
 * Supplies the single text color for a checkbox item.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
{
    public interface ICheckboxItemColors
    {
        Color Text { get; }
    }
}
