/*
 * Player screen colors for the background, the video player, the casting container and its text,
 * and the subscribe container.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Player
{
    public interface IPlayerColors
    {
        Color Background { get; }
        Color CastingContainerBackground { get; }
        Color CastingText { get; }
        Color SubscribeContainerBackground { get; }
        Color VideoPlayerBackground { get; }
    }
}
