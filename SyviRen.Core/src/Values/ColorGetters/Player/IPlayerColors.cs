/*
 * Supplies player colors: background, video player background, a casting container with its text,
 * and a subscribe container background.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Player
{
    public interface IPlayerColors
    {
        Color Background { get; }

        Color CastingContainerBackground { get; }

        Color CastingText { get; }

        Color SubscribeContainerBackground { get;  }

        Color VideoPlayerBackground { get; }
    }
}
