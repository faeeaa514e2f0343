/*
 * Supplies the background and border colors for a box menu.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
{
    public interface IBoxMenuColors
    {
        Color Background { get;  }

        Color Border { get;  }
    }
}
