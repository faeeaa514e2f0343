/*
 * Supplies the single text color for a radio button.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
{
    public interface IRadioButtonColors
    {
        Color Text { get; }
    }
}
