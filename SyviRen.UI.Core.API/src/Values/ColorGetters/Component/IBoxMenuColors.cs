/*
 * Background and border colors for a box menu component.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    public interface IBoxMenuColors
    {
        Color Background { get; }
        Color Border { get; }
    }
}
