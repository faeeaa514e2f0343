/*
 * Tint colors for an AirPlay control in its active and default states.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    public interface IAirplayColors
    {
        Color ActiveTint { get; }
        Color DefaultTint { get; }
    }
}
