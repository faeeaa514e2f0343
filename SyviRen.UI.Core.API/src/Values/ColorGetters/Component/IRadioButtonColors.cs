/*
 * Supplies the single text color for radio buttons.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    public interface IRadioButtonColors
    {
        Color Text { get; }
    }
}
