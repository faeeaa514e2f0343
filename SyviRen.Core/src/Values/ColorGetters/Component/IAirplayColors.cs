/*
 * Supplies two tint colors, one for the active state and one default.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
{
    public interface IAirplayColors
    {
        Color ActiveTint { get; }

        Color DefaultTint { get;  }
    }
}
